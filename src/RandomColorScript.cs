/*
 * Alternates the SpriteRenderer colour between color1 and color2 every timeGap seconds until
 * StopBlinking halts it. The first change comes one interval after Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RandomColorScript : MonoBehaviour
{
    public Color color1;
    public Color color2;
    public Color pink;
    public Color blue;
    public float timeGap;
    /// <summary>
    /// Holds the running enumerator so that StopBlinking stops exactly this coroutine. It is
    /// assigned in Start, which must run first.
    /// </summary>
    private IEnumerator coroutine;
    // Start is called before the first frame update
    void Start()
    {
        coroutine = ColorFlash(timeGap);
        StartCoroutine(coroutine);
    }

    // Update is called once per frame
    void Update()
    {
    }
    IEnumerator ColorFlash(float timeGap)
    {
        while (true)
        {
            yield return new WaitForSeconds(timeGap);
            // Any colour not equal to color1, including the initial one, becomes color1 on the
            // next tick.
            if (gameObject.GetComponent<SpriteRenderer>().color == color1)
            {
                gameObject.GetComponent<SpriteRenderer>().color = color2;
            }
            else
            {
                gameObject.GetComponent<SpriteRenderer>().color = color1;
            }
        }
    }

    public void StopBlinking()
    {
        StopCoroutine(coroutine);
    }
}
