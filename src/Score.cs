/*
 * Each frame tints its Text color1 when ColorChecker.currentPlatform is Platform1 and color2 when
 * it is Platform2, and leaves it as is otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour
{
    public Color color1, color2;

    // Update is called once per frame
    void Update()
    {
        if (ColorChecker.currentPlatform == "Platform1")
        {
            GetComponent<Text>().color = color1;
        }
        if (ColorChecker.currentPlatform == "Platform2")
        {
            GetComponent<Text>().color = color2;
        }
    }
}
