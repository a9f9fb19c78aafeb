/*
 * Loads the stored best score and death count, then shows the best. Any of three death or
 * collision events checks the displayed current score against achievement thresholds and the
 * stored best. Each event also adds one to the persisted death count. Subscriptions are made in
 * OnEnable and removed in OnDisable, so a disabled object receives no events.
 */
using UnityEngine;
using UnityEngine.UI;

public class HighScore : MonoBehaviour
{
    private int highScore;
    private int noOfDeaths;
    public GameObject currentScore;
    public GameObject highScoreText;
    private string text;

    private void Start()
    {
        noOfDeaths = PlayerPrefs.GetInt("noOfDeaths",0);
        highScore = PlayerPrefs.GetInt("highScore", 0);
        text = "Best : " + highScore;
        highScoreText.GetComponent<Text>().text = text;
    }
    void OnEnable()
    {
        ColorChecker.OnPlayerDied += CheckHighScore;
        Restart.OnPlayerDies += CheckHighScore;
        PlayerController.OnPlayerCollides += CheckHighScore;
    }

    private void OnDisable()
    {
        ColorChecker.OnPlayerDied -= CheckHighScore;
        Restart.OnPlayerDies -= CheckHighScore;
        PlayerController.OnPlayerCollides -= CheckHighScore;
    }
    void CheckHighScore()
    {
        // The score text must hold only an integer, or int.Parse throws and the rest of this
        // method is skipped.
        int currentScoreInt = int.Parse(currentScore.GetComponent<Text>().text);
        // Re-read here because a new best is written to PlayerPrefs below without updating the
        // field.
        highScore = PlayerPrefs.GetInt("highScore", 0);
        // Thresholds are checked independently, so a score of 260 requests the 25, 50, 100 and 250
        // achievements together.
        if(currentScoreInt >= 25)
        {
            PlayGamesController.UnlockAchivement("ACHIEVEMENT_TRAVELER_ID");
        }
        if (currentScoreInt >= 50)
        {
            PlayGamesController.UnlockAchivement("ACHIEVEMENT_RAMBLER_ID");
        }
        if (currentScoreInt >= 100)
        {
            PlayGamesController.UnlockAchivement("ACHIEVEMENT_HIKER_ID");
        }
        if (currentScoreInt >= 250)
        {
            PlayGamesController.UnlockAchivement("ACHIEVEMENT_EXPLORER_ID");
        }
        if (currentScoreInt >= 500)
        {
            PlayGamesController.UnlockAchivement("ACHIEVEMENT_ADVENTURER_ID");
        }
        if (currentScoreInt > highScore)
        {
            PlayerPrefs.SetInt("highScore", currentScoreInt);
            PlayGamesController.PostToLeaderboard(currentScoreInt);
        }
       
        // Counting starts from the value loaded at Start, so deaths add up across sessions. The
        // 100-death achievement is requested again on every later death.
        noOfDeaths++;
        PlayerPrefs.SetInt("noOfDeaths", noOfDeaths);
        if (noOfDeaths >= 100)
        {
            PlayGamesController.UnlockAchivement("ACHIEVEMENT_PUSHER_ID");
        }
    }
    public void OnButtonShowLeaderboard()
    {
        PlayGamesController.ShowLeaderboardUI();
    }

    public void OnButtonShowAchivements()
    {
        PlayGamesController.ShowAchivementUI();
    }
}
