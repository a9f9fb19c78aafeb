/*
 * Handles obstacle triggers by instantiating the next obstacle prefab as a child of this object at
 * the reported position. The prefab index comes from a pool that grows with the score shown in
 * currentScr. Coin pickups, and one call at Start, are passed on as OnSpriteChange.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ObstacleSpawner : MonoBehaviour
{
    public GameObject[] obstacles;
    int oldN;
    /// <summary>
    /// Index of the prefab to spawn. oldN holds the previous index, so consecutive values of n
    /// always differ.
    /// </summary>
    int n;
    public GameObject currentScr;
    public int phase1;
    public int phase2;
    public int phase3;
    public int phase4;
    public int phase5;
    public int phase6;

    //TEST
    public bool test;
    public int testIndex;
    public delegate void ChangeSprite();
    public static event ChangeSprite OnSpriteChange;

    private void Start()
    {
        // Starts at 0 or 1. Because oldN begins at 0, a first value of 0 forces the first spawn to
        // draw again.
        n = UnityEngine.Random.Range(0, 2);
        ChangeColorScheme();
    }
    void OnEnable()
    {
        Obstacle.OnObstacleEnter += SpawnRandomObstacle;
        PlayerController.OnCoinPickup += ChangeColorScheme;
    }

    private void OnDisable()
    {
        Obstacle.OnObstacleEnter -= SpawnRandomObstacle;
        PlayerController.OnCoinPickup -= ChangeColorScheme;
    }
    void SpawnRandomObstacle(Vector3 spawnPosition)
    {

        
        int currentScore = int.Parse(currentScr.GetComponent<Text>().text);
        // Phase limits are inclusive upper bounds checked in order, so each must exceed the one
        // before for its band to be reached.
        if (currentScore <= phase1)
        {
            // Integer Random.Range excludes the upper bound, so this draws 0, 1 or 2, repeating
            // until the result differs from the last pick.
            while (n == oldN)//0-2
            {
                n = UnityEngine.Random.Range(0, 3);
            }
        }
        else if (currentScore <= phase2)
        {

            // Four times in five, the pick comes from this phase's new indices 3 to 5; otherwise
            // it comes from the earlier indices 0 to 2.
            if (UnityEngine.Random.Range(0, 5) != 0)
            {
                while (n == oldN)
                {
                    n = UnityEngine.Random.Range(3, 6);
                }
            }
            else
            {
                while (n == oldN)
                {
                    n = UnityEngine.Random.Range(0, 3);
                }
            }
        }
        else if (currentScore <= phase3)
        {
            if (UnityEngine.Random.Range(0, 5) != 0)
            {
                while (n == oldN)
                {
                    n = UnityEngine.Random.Range(6, 9);
                }
            }
            else
            {
                while (n == oldN)
                {
                    n = UnityEngine.Random.Range(0, 6);
                }
            }
        }
        else if (currentScore <= phase4)
        {
            if (UnityEngine.Random.Range(0, 5) != 0)
            {
                while (n == oldN)
                {
                    n = UnityEngine.Random.Range(9, 12);
                }
            }
            else
            {
                while (n == oldN)
                {
                    n = UnityEngine.Random.Range(0, 9);
                }
            }
        }
        else if (currentScore <= phase5)
        {
            if (UnityEngine.Random.Range(0, 5) != 0)
            {
                while (n == oldN)
                {
                    n = UnityEngine.Random.Range(12, 16);
                }
            }
            else
            {
                while (n == oldN)
                {
                    n = UnityEngine.Random.Range(0, 12);
                }
            }
        }
        else
        {
            // The obstacles array needs at least 20 entries for this band.
            if (UnityEngine.Random.Range(0, 5) != 0)
            {
                while (n == oldN)
                {
                    n = UnityEngine.Random.Range(16, 20);
                }
            }
            else
            {
                while (n == oldN)
                {
                    n = UnityEngine.Random.Range(0, 16);
                }
            }
        }
                oldN = n;
        // In test mode the score-based pick still runs and updates oldN, but testIndex decides the
        // prefab.
        if(!test)
            Instantiate(obstacles[n], spawnPosition, Quaternion.identity, this.transform);
        else
            Instantiate(obstacles[testIndex], spawnPosition, Quaternion.identity, this.transform);

    }
    
    void ChangeColorScheme()
    {
        OnSpriteChange();
    }

}
