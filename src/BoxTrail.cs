/*
 * Keeps the trail object on the player every frame. It turns the TrailRenderer on only while
 * PlayerController.nextState equals Vaulting. The trailEnabled flag makes the component change
 * only when the state actually flips.
 */
using UnityEngine;
using UnityEngine.UIElements;

public class BoxTrail : MonoBehaviour
{
    private bool trailEnabled;
    PlayerController.BoxState playerState = PlayerController.BoxState.Vaulting;
    public GameObject player;
    // Update is called once per frame
    void Update()
    {
        transform.position = player.transform.position;

        if (playerState == PlayerController.nextState)
        {
            if (!trailEnabled)
            {
                GetComponent<TrailRenderer>().enabled = true;
                trailEnabled = true;
            }
        }
        else
        {
           if (trailEnabled)
            {
                    GetComponent<TrailRenderer>().enabled = false;
                    trailEnabled = false;
            }
        }    

    }
}
