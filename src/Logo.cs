/*
 * Swaps the Image sprite between s1 and s2 every timeGap seconds while the object is active. The
 * first swap comes one interval after Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Logo : MonoBehaviour
{
    public Sprite s1;
    public Sprite s2;
    public float timeGap;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(ColorFlash(timeGap));
    }

    
    IEnumerator ColorFlash(float timeGap)
    {
        while (true)
        {
            yield return new WaitForSeconds(timeGap);
            // Any sprite other than s1, including the initial one, is replaced by s1.
            if (gameObject.GetComponent<Image>().sprite == s1)
            {
                gameObject.GetComponent<Image>().sprite = s2;
            }
            else
            {
                gameObject.GetComponent<Image>().sprite = s1;
            }
        }
    }
}
