/*
 * On player contact, removes child, stops the particles and destroys one of the two platforms at
 * random with equal odds.
 */
using UnityEngine;

public class RandomPlatformTrigger : MonoBehaviour
{
    public ParticleSystem particles;
    public GameObject platform1;
    public GameObject platform2;
    public GameObject child;
    public Transform parent;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Player")
        {
            // Disabling the collider keeps a second contact from destroying the other platform as
            // well.
            transform.GetComponent<BoxCollider2D>().enabled = false;
            Destroy(child);
            particles.Stop();
            if (UnityEngine.Random.Range(0,2) ==0)
            {
                Destroy(platform1);
            }
            else
            {
                Destroy(platform2);
            }
        }
    }

  
}
