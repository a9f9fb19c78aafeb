/*
 * Drives the player box. While running, it holds a set rightward speed and lets a tap start one
 * vault, which ends on the next landing on anything not tagged Obstacle. Run, Stop, Revive and
 * Pause are reached through static events of other components, subscribed in OnEnable and dropped
 * in OnDisable. nextState is static, so every instance shares it and the host reads it.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public enum BoxState
    {
        Moving,
        Vaulting
    }

    public static BoxState nextState;
    public static event PlayerDelegate OnPlayerCollides, OnCoinPickup;
    public delegate void PlayerDelegate();
    public float speed = 10f, vaultSpeed = 12f;
    bool running;
    Vector3 landingPoint;
    Rigidbody2D rb;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        nextState = BoxState.Moving;
        landingPoint = transform.position;
    }

    private void OnEnable()
    {
        GameManager.OnGameStarted += Run;
        GameManager.OnPauseButtonHit += Pause;
        ColorChecker.OnPlayerDied += Stop;
        Restart.OnPlayerDies += Stop;
        OnPlayerCollides += Stop;
        AdsManager.OnAdShown += Revive;
    }

    private void OnDisable()
    {
        GameManager.OnGameStarted -= Run;
        GameManager.OnPauseButtonHit -= Pause;
        ColorChecker.OnPlayerDied -= Stop;
        Restart.OnPlayerDies -= Stop;
        OnPlayerCollides -= Stop;
        AdsManager.OnAdShown -= Revive;
    }

    void Update()
    {
        if (!running)
        {
            return;
        }
        // Rewritten every frame, so the horizontal speed comes back after a collision zeroes it; y
        // is left to gravity.
        rb.velocity = new Vector2(speed, rb.velocity.y);
        // A tap vaults only from Moving, so there is no second jump in the air until a landing
        // sets Moving again.
        if (Input.GetMouseButtonDown(0) && nextState == BoxState.Moving)
        {
            rb.velocity = new Vector2(rb.velocity.x, vaultSpeed);
            nextState = BoxState.Vaulting;
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Obstacle"))
        {
            OnPlayerCollides();
        }
        else if (nextState == BoxState.Vaulting)
        {
            nextState = BoxState.Moving;
            // Each landing after a vault becomes the point Revive returns to; contacts while
            // already Moving are not recorded.
            landingPoint = transform.position;
            SoundManager.PlaySound("fallSound");
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Coin"))
        {
            OnCoinPickup();
            SoundManager.PlaySound("coinSound");
            Destroy(collision.gameObject);
        }
    }

    void Run()
    {
        running = true;
        rb.isKinematic = false;
    }

    void Stop()
    {
        running = false;
        rb.velocity = Vector2.zero;
        rb.isKinematic = true;
    }

    void Revive()
    {
        transform.position = landingPoint;
        nextState = BoxState.Moving;
        Run();
    }

    void Pause()
    {
        Time.timeScale = Time.timeScale == 0 ? 1 : 0;
    }
}
