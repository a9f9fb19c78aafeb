using UnityEngine;

public class LeavesController : MonoBehaviour
{
    private GameObject player;
    private float xDist;
    private float yDist;
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("MainCamera");
        xDist = Mathf.Abs(player.transform.position.x - transform.position.x);
        yDist = Mathf.Abs(player.transform.position.y - transform.position.y);
    }

    // Update is called once per frame
    void Update()
    {
            transform.position = new Vector2(player.transform.position.x + xDist , player.transform.position.y + yDist);
    }
}
