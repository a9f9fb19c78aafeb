/*
 * Stays xOffset units behind the player on x and destroys any object that enters its trigger.
 */
using UnityEngine;

public class DeleteStuff : MonoBehaviour
{
    public Transform player;
    public float xOffset;
    // Update is called once per frame
    void Update()
    {
        transform.position = new Vector3(player.position.x - xOffset, player.position.y, 0);
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        Destroy(collision.gameObject);
    }
}
