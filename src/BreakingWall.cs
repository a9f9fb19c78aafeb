/*
 * Breakable wall trigger. When the Player enters, it raises OnEnterWallCollider. When the Player
 * leaves, it raises OnExitWallCollider, destroys one of its two pieces at random and plays that
 * piece's explosion and a sound. It then disables its own BoxCollider2D on the next Update.
 */
using UnityEngine;

public class BreakingWall : MonoBehaviour
{
    public ParticleSystem explosion1, explosion2;
    public GameObject obj1, obj2;
    private bool colliderDisabled;
    public static event WallDelegate OnEnterWallCollider;
    public static event WallDelegate OnExitWallCollider;
    public delegate void WallDelegate();

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("Player"))
        {
            OnEnterWallCollider();
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {     
        if (collision.CompareTag("Player"))
        {
            OnExitWallCollider();
            // The integer Random.Range excludes its maximum, so this gives 0 or 1, each with even
            // odds.
            if (Random.Range(0, 2) == 0)
            {
                Destroy(obj1);
                explosion1.Play();
            }
            else
            {
                Destroy(obj2);
                explosion2.Play();
            }
            colliderDisabled = true;
            SoundManager.PlaySound("breakingWallSound");
        }
    }

    private void Update()
    {
        // The flag moves the collider shutdown out of the trigger callback into the next frame, so
        // the wall breaks only once.
        if (colliderDisabled)
        {
            GetComponent<BoxCollider2D>().enabled = false;
            colliderDisabled = false;
        }
    }
}
