/*
 * Moves a player entering this trigger to exit and stops the particle systems on the first child
 * of this portal and of exit.
 */
using UnityEngine;

public class Portal : MonoBehaviour
{
    public Transform exit;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("Player"))
        {
            collision.transform.position = exit.position;
            gameObject.transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
            exit.GetChild(0).GetComponent<ParticleSystem>().Stop();
        }
    }
}
