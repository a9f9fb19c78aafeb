/*
 * Trigger handler that checks platforms by tag. Touching Platform1 or Platform2 records the tag in
 * the static currentPlatform. If the tag equals platformName, it raises OnPlayerDied; otherwise it
 * adds one to the score text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorChecker : MonoBehaviour
{
    public Text score;
    public string platformName;
    public static event PlayerDelegate OnPlayerDied;
    public delegate void PlayerDelegate();
    public static string currentPlatform;

    private void OnTriggerEnter2D(Collider2D collision)
    {

        if (collision.CompareTag("Platform1") || collision.CompareTag("Platform2"))
        {
            currentPlatform = collision.tag;

            if (platformName == collision.tag)
            {
                OnPlayerDied();
            }
            else
            {
                // The score text must hold a plain integer: "7" becomes "8", and any other text
                // makes int.Parse throw.
                int currentScore = int.Parse(score.text);
                currentScore += 1;
                score.text = currentScore.ToString();
            }
        }
    }
}
