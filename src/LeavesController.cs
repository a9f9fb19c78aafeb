/*
 * Keeps the object at the x and y offset from the main camera that it had at Start, moving it with
 * the camera every frame.
 */
using UnityEngine;

public class LeavesController : MonoBehaviour
{
    private GameObject mainCamera;
    private float xDist;
    private float yDist;
    void Start()
    {
        mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
        xDist = transform.position.x - mainCamera.transform.position.x;
        yDist = transform.position.y - mainCamera.transform.position.y;
    }

    // Update is called once per frame
    void Update()
    {
            // Assigning a Vector2 sets z to zero.
            transform.position = new Vector2(mainCamera.transform.position.x + xDist , mainCamera.transform.position.y + yDist);
    }
}
