/*
 * Alternates the SpriteRenderer sprite between sprite1 and sprite2 every timeGap seconds until
 * StopBlinking halts it. The first switch comes one interval after Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RandomPlatform : MonoBehaviour
{
    public Sprite sprite1;
    public Sprite sprite2;
    public float timeGap;
    /// <summary>
    /// Stored so StopBlinking stops this exact coroutine. It is assigned in Start, which must run
    /// first.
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
            // Any sprite other than sprite1 is swapped to sprite1.
            if (gameObject.GetComponent<SpriteRenderer>().sprite == sprite1)
            {
                gameObject.GetComponent<SpriteRenderer>().sprite = sprite2;
            }
            else
            {
                gameObject.GetComponent<SpriteRenderer>().sprite = sprite1;
            }
        }
    }

    public void StopBlinking()
    {
        StopCoroutine(coroutine);
    }
}
