/*
 * Shows Unity Ads videos and uses a session counter stored in PlayerPrefs to space out
 * interstitial ads. Start initializes ads and loads the stored count. ShowIntAd shows a video
 * every seventh call and counts up otherwise. A finished rewarded ad raises OnAdShown and also
 * resets the count.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsManager : MonoBehaviour
{
    public static event AdsDelegate OnAdShown;
    public delegate void AdsDelegate();
    [SerializeField]
    private int noOfSessions;

    // Start is called before the first frame update
    void Start()
    {
        Advertisement.Initialize("YOUR_GAME_ID", false);
        noOfSessions = PlayerPrefs.GetInt("noOfSessions", 0);
    }

    public void ShowRewardedAd()
    {
        // Nothing happens if the rewarded placement has not loaded, so no callback and no reward
        // follow.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo",options);
        }
    }

    void HandleShowResult(ShowResult result)
    {

        switch (result)
        {
            case ShowResult.Finished:
                // GameManager.AdShown and CameraController.StopAllCameraShake listen for this
                // event.
                OnAdShown();
                noOfSessions = 0;
                PlayerPrefs.SetInt("noOfSessions", noOfSessions);
                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Failed:
                break;

        }

    }

    public void ShowIntAd()
    {
        // Starting from 0, six calls each add one and save. The seventh call finds 6, shows the ad
        // and resets the counter to 0.
        if(noOfSessions >= 6)
        {
            Advertisement.Show("video");
            noOfSessions = 0;
            PlayerPrefs.SetInt("noOfSessions", noOfSessions);
        }
        else
        {
            Debug.Log("working");
            noOfSessions += 1;
            PlayerPrefs.SetInt("noOfSessions", noOfSessions);
        }
        
    }

}
