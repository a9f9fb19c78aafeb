/*
 * Moves the camera toward the box plus an offset. Each frame it covers 5·deltaTime of the gap,
 * about 8% at 60 fps.
 */
using UnityEngine;

public class FollowPlayer : MonoBehaviour
{
    public float offsetX = 6f, offsetY = 2f; 
    public Transform box;
    Vector3 target;
    private void LateUpdate()
    {
        target = new Vector3(box.position.x + offsetX, box.position.y + offsetY, 0);
        transform.position = Vector3.Lerp(transform.position, target, 5 * Time.deltaTime);
    }
}
