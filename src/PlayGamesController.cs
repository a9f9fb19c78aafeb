/*
 * Connects the game to Google Play Games. Start sets up a default client, makes Play Games the
 * platform behind Unity's Social API and signs in the local user. Static helpers post a score,
 * unlock an achievement and open the leaderboard or achievements screens. Results are only logged.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

public class PlayGamesController : MonoBehaviour
{
    void Start()
    {
        AuthenticateUser();
    }

    void AuthenticateUser()
    {
        // InitializeInstance has to run before Activate, and Activate before any Social call,
        // because the Social calls below go to whichever platform is active.
        PlayGamesPlatform.InitializeInstance(new PlayGamesClientConfiguration.Builder().Build());
        PlayGamesPlatform.Activate();
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                Debug.Log("Logged in");
            }
            else
            {
                Debug.Log("failed");
            }
        });
    }

    public static void PostToLeaderboard(long newScore)
    {
        Social.ReportScore(newScore, "YOUR_LEADERBOARD_ID", (bool success) =>
        {
            if (success)
            {
                Debug.Log("Posted new score to leaderboard");
            }
            else
            {
                Debug.Log("Unable to post new score to leaderboard");
            }
        });
    }

    public static void UnlockAchivement(string achivementID)
    {
        // A progress of 100 marks the achievement as fully complete.
        Social.ReportProgress(achivementID, 100, (bool success) =>
        {
            if (success)
            {
                Debug.Log("Unlocked new achivement");
            }
            else
            {
                Debug.Log("Failed to unlock new achivement");
            }
        });
    }

    public static void ShowLeaderboardUI()
    {
        PlayGamesPlatform.Instance.ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
    }

    public static void ShowAchivementUI()
    {
        PlayGamesPlatform.Instance.ShowAchievementsUI();
    }
}
