/*
 * Reads a score shown as text every frame. The first time the score reaches each of six
 * thresholds, it sets this object's Text to one of two messages picked at random and fires the
 * animator's "play" trigger. Each flag makes its threshold fire only once for the component's
 * lifetime.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextBanner : MonoBehaviour
{
    Animator anim;
    int x;

    public GameObject currentScr;
    /// <summary>
    /// Needs at least six entries, because indices 0 to 5 are read every frame.
    /// </summary>
    public int[] score;

    bool[] flag = new bool[6];
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // The score text is parsed every frame, so text that is not a number would throw a
        // FormatException.
        int tempScore = int.Parse(currentScr.GetComponent<Text>().text);
        if(tempScore >= score[0] && flag[0]==false)
        {
            flag[0] = true;
            // Random.Range with int bounds excludes the upper bound, so x is 0 or 1 and each
            // message has even odds.
            x = Random.Range(0, 2);
            if (x == 0)
            {
                GetComponent<Text>().text = "You got the basics";
            }
            else
            { GetComponent<Text>().text = "You got it"; }
            anim.SetTrigger("play");
        }
        if (tempScore >= score[1] && flag[1] == false)
        {
            flag[1] = true;
            x = Random.Range(0, 2);
            if (x == 0)
            {
                GetComponent<Text>().text = "Go Ahead";
            }
            else
            { GetComponent<Text>().text = "Cool!"; }
            anim.SetTrigger("play");
        }
        if (tempScore >= score[2] && flag[2] == false)
        {
            flag[2] = true;
            x = Random.Range(0, 2);
            if (x == 0)
            {
                GetComponent<Text>().text = "Perfect";
            }
            else
            { GetComponent<Text>().text = "It only gets harder "; }
            anim.SetTrigger("play");
        }
        if (tempScore >= score[3] && flag[3] == false)
        {
            flag[3] = true;
            x = Random.Range(0, 2);
            if (x == 0)
            {
                GetComponent<Text>().text = "Execptional";
            }
            else
            { GetComponent<Text>().text = "You are on Fire"; }
            anim.SetTrigger("play");
        }

        if (tempScore >= score[4] && flag[4] == false)
        {
            flag[4] = true;
            x = Random.Range(0, 2);
            if (x == 0)
            {
                GetComponent<Text>().text = "Flawless";
            }
            else
            { GetComponent<Text>().text = "That was Clean"; }
            anim.SetTrigger("play");
        }
        // If one frame's score passes several thresholds, all of them run in order, so the highest
        // threshold's message is the one left showing.
        if ( tempScore >= score[5] && flag[5] == false)
        {
            flag[5] = true;
            { GetComponent<Text>().text = "SICK"; }
            anim.SetTrigger("play");
        }
    }
}
