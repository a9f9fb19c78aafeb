/*
 * When the player enters this trigger, raises OnObstacleEnter once, on the next Update, with the
 * position of nextSpawnPoint so a listener can place the next obstacle there.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour
{

    private bool onTriggerEnter;
    public static event ObstacleDelegate OnObstacleEnter;
    Vector3 nextSpawnPos;
    public GameObject nextSpawnPoint;
    public delegate void ObstacleDelegate(Vector3 position);
    /// <summary>
    /// Cleared after the first raise, so later player entries are ignored.
    /// </summary>
    private bool onlyOnce = true;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        nextSpawnPos = nextSpawnPoint.transform.position;
        if(collision.gameObject.tag =="Player")
        {
            onTriggerEnter = true;
            
        }
    }
    // Update is called once per frame
    void Update()
    {
        if(onTriggerEnter && onlyOnce)
        {
            
            OnObstacleEnter(nextSpawnPos);
            onTriggerEnter = false;
            onlyOnce = false;
        }
    }
}
