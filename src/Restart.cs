/*
 * Follows the player's x and casts a 50-unit ray upward. When the ray hits Platform1 or Platform2,
 * the object moves toward a point offset units below that platform at 3 units per second. A player
 * touching its trigger raises OnPlayerDies.
 */
using UnityEngine;


public class Restart : MonoBehaviour
{
    public delegate void DieColDelegate();
    public static event DieColDelegate OnPlayerDies;

    public float offset = 15f;
    public LayerMask myLayerMask;

    // Update is called once per frame
    void Update()
    {
        transform.position = new Vector3(GameObject.FindGameObjectWithTag("Player").transform.position.x, transform.position.y, transform.position.z);
        // ~myLayerMask inverts the mask, so the ray hits every layer except the selected ones.
        RaycastHit2D hit = Physics2D.Raycast(transform.position, Vector3.up, 50f, ~myLayerMask);
        if (hit)
        {
            if (hit.transform.tag == "Platform1" || hit.transform.tag == "Platform2")
            {
                Vector3 target = new Vector3(transform.position.x, hit.transform.position.y - offset, transform.position.z);
                transform.position = Vector3.MoveTowards(transform.position, target, 3f * Time.deltaTime);
            }

        }

    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("Player"))
        {
            OnPlayerDies();
        }
    }
    
}
