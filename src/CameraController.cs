/*
 * Shakes the camera by moving its local position to random points in a circle around (0, 0, -10).
 * Two separate shakes exist, each driven by a looping coroutine. A death shake starts from any of
 * three player-death events. A shorter, smaller wall shake starts each time the player leaves a
 * breaking wall. LateUpdate counts each shake's time down, then stops its coroutine and puts the
 * camera back at (0, 0, -10). A finished rewarded ad stops every running coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public float range = 1f, shakeFrequency = 0.1f, shakeDurationValue = 0.5f;
    public float wallRange = 0.5f;
    public float wallShakeFrequency = 0.1f;
    public float n = 20f;
    public float wallShakeDurationValue = 0.4f;
    Vector3 randomPoint, randomPointWall;
    float shakeDuration = 0, wallShakeDuration;
    bool wallShakeStarted, shakeStarted, firstShake;
    Coroutine shakeCoroutine, wallCoroutine;
    private void Start()
    {
        shakeStarted = wallShakeStarted = false;
        shakeDuration = wallShakeDuration = 0f;
    }

    private void OnEnable()
    {
        Restart.OnPlayerDies += OnPlayerDies;
        ColorChecker.OnPlayerDied += OnPlayerDies;
        PlayerController.OnPlayerCollides += OnPlayerDies;
        BreakingWall.OnEnterWallCollider += OnEnteringWallCollider;
        BreakingWall.OnExitWallCollider += OnExitingWallCollider;
        AdsManager.OnAdShown += StopAllCameraShake;
    }
    private void OnDisable()
    {
        Restart.OnPlayerDies -= OnPlayerDies;
        ColorChecker.OnPlayerDied -= OnPlayerDies;
        PlayerController.OnPlayerCollides -= OnPlayerDies;
        BreakingWall.OnEnterWallCollider -= OnEnteringWallCollider;
        BreakingWall.OnExitWallCollider -= OnExitingWallCollider;
        AdsManager.OnAdShown -= StopAllCameraShake;
    }

    /// <summary>
    /// firstShake ignores further death events while a death shake runs. Only LateUpdate clears it,
    /// when that shake ends.
    /// </summary>
    void OnPlayerDies()
    {
        if (!firstShake)
        {
            firstShake = true;
            shakeStarted = true;
            shakeCoroutine = StartCoroutine(CameraShake());
            shakeDuration = shakeDurationValue;
        }
    }

    void OnEnteringWallCollider()
    {
        
    }

    /// <summary>
    /// Leaving another wall during a wall shake stops the old coroutine first, so two coroutines
    /// never move the camera at once. The timer then restarts at its full value.
    /// </summary>
    void OnExitingWallCollider()
    {
        if (wallShakeStarted)
            StopCoroutine(wallCoroutine);
        wallShakeStarted = true;
            wallCoroutine = StartCoroutine(CameraShakeWall());
            wallShakeDuration = wallShakeDurationValue;
    }

    /// <summary>
    /// Only the coroutines stop here. The shake flags stay set, so LateUpdate still runs out each
    /// timer and restores the position.
    /// </summary>
    void StopAllCameraShake()
    {
        StopAllCoroutines();
    }

    /// <summary>
    /// Timers count down in seconds. With shakeDurationValue 0.5 at 60 fps, the death shake lasts
    /// about 30 frames before the reset.
    /// </summary>
    private void LateUpdate()
    {
        if (shakeStarted)
        {
            if (shakeDuration > 0)
            {
                shakeDuration -= Time.deltaTime;
            }
            else
            {
                firstShake = false;
                StopCoroutine(shakeCoroutine);
                shakeDuration = 0f;
                shakeStarted = false;
                transform.localPosition = new Vector3(0, 0, -10);
            }
        }
        if (wallShakeStarted)
        {
            if (wallShakeDuration > 0)
            {
                wallShakeDuration -= Time.deltaTime;
            }
            else
            {
                    StopCoroutine(wallCoroutine);
                    wallShakeDuration = 0f;
                    wallShakeStarted = false;
                    transform.localPosition = new Vector3(0, 0, -10);
                
            }
        }
    }

    IEnumerator CameraShake()
    {
        while (true)
        {
            // insideUnitCircle has length at most 1. With range 1, each offset is at most one
            // unit, and z stays at -10.
            randomPoint = Random.insideUnitCircle * range;
            transform.localPosition = new Vector3(randomPoint.x, randomPoint.y, -10);
            yield return new WaitForSeconds(shakeFrequency);
        }
        
    }

    IEnumerator CameraShakeWall()
    {
        while (true)
        {
            randomPointWall = Random.insideUnitCircle * wallRange;
            this.transform.localPosition = new Vector3(randomPointWall.x, randomPointWall.y, -10);
            yield return new WaitForSeconds(wallShakeFrequency);
        }
    }
}
