using UnityEngine;

public class LeavesController : MonoBehaviour
{
    private GameObject player;
    private float xDist;
    private float yDist;
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("MainCamera");
        xDist = transform.position.x - player.transform.position.x;
        yDist = transform.position.y - player.transform.position.y;
    }

    // Update is called once per frame
    void Update()
    {
            transform.position = new Vector2(player.transform.position.x + xDist , player.transform.position.y + yDist);
    }
}
