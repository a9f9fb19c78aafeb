/*
 * Switches UI pages and background animations between the game's phases and exposes itself through
 * the static Instance. SetPageState chooses which pages are visible. The three player-death events
 * show the game-over page. A finished rewarded ad hides the game-over screen and the ad button and
 * sets restart. StartGame and OnPause raise static events for other scripts, and ConfirmedGameOver
 * reloads the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;
using GooglePlayGames;


public class GameManager : MonoBehaviour
{
    public static GameManager Instance;
    public Animator backgroundAnimator, backgroundAnimatorGO;
    public GameObject startPage, gameOverPage, scorePage, TutorialPage;
    public Text scoreText;
    public GameObject blackGameOverScreen, advButton, obstacleParent;
    bool restart = false;
    enum PageState
    {
        None,
        Start,
        GameOver,
        Tutorial
    }

    public static event GameDelegate OnGameStarted, OnPauseButtonHit;
    public delegate void GameDelegate();
    private void LateUpdate()
    {
    }

    void Awake()
    {
        // Set in Awake so other scripts can use it from their Start. If more than one exists, the
        // last to wake wins.
        Instance = this;
    }

    private void OnEnable()
    {
        Restart.OnPlayerDies += OnPlayerDies;
        ColorChecker.OnPlayerDied += OnPlayerDies;
        PlayerController.OnPlayerCollides += OnPlayerDies;
        AdsManager.OnAdShown += AdShown;
    }

    private void OnDisable()
    {
        Restart.OnPlayerDies -= OnPlayerDies;
        ColorChecker.OnPlayerDied -= OnPlayerDies;
        AdsManager.OnAdShown -= AdShown;
        PlayerController.OnPlayerCollides -= OnPlayerDies;
    }
    void AdShown()
    {
        SetPageState(PageState.None);
        blackGameOverScreen.SetActive(false);
        advButton.SetActive(false);
        restart = true;
    }
    /// <summary>
    /// Several sources can report the same death. Repeated calls set the same pages and animator
    /// flag again, with no extra effect.
    /// </summary>
    void OnPlayerDies()
    {
        SetPageState(PageState.GameOver);
        backgroundAnimatorGO.SetBool("GameOver", true);
    }

    

    /// <summary>
    /// None shows only the score page. Start shows the start page, GameOver shows game over plus
    /// score, and Tutorial shows only the tutorial.
    /// </summary>
    void SetPageState(PageState state)
    {
        switch (state)
        {
            case PageState.None:
                startPage.SetActive(false);
                gameOverPage.SetActive(false);
                scorePage.SetActive(true);
                TutorialPage.SetActive(false);

                break;

            case PageState.Start:
                startPage.SetActive(true);
                gameOverPage.SetActive(false);
                scorePage.SetActive(false);
                TutorialPage.SetActive(false);

                break;

            case PageState.GameOver:
                startPage.SetActive(false);
                gameOverPage.SetActive(true);
                scorePage.SetActive(true);
                TutorialPage.SetActive(false);

                break;

            case PageState.Tutorial:
                startPage.SetActive(false);
                gameOverPage.SetActive(false);
                scorePage.SetActive(false);
                TutorialPage.SetActive(true);

                break;

            default:

                break;
        }
    }

    public void ConfirmedGameOver()
    {
        // Reloading rebuilds every scene object. Static fields and events survive the reload, and
        // the subscribers in this code remove themselves in OnDisable as they are destroyed.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void StartGame()
    {
        SetPageState(PageState.None);
        backgroundAnimator.SetBool("GameStarted", true);
        OnGameStarted();
    }

    public void OnPause()
    {
        OnPauseButtonHit();
        
    }

    public void Tutorial()
    {
        SetPageState(PageState.Tutorial);
    }
}
