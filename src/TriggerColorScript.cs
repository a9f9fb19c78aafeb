/*
 * When the player enters this trigger, stops the parent's blinking and sets the parent's sprite
 * colour to pink or blue with even odds.
 */
using UnityEngine;

public class TriggerColorScript : MonoBehaviour
{
    public GameObject parent;
    public Color pink;
    public Color blue;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // The roll is made on every entry, but only the player's entry uses it.
        int leftOrRight = Random.Range(0, 2);
        if (collision.tag == "Player")
        {
            parent.GetComponent<RandomColorScript>().StopBlinking();

            if (leftOrRight == 1)
            {
                parent.GetComponent<SpriteRenderer>().color = pink;

            }
            else
            {
                parent.GetComponent<SpriteRenderer>().color = blue;
            }
        }
        
    }


}
