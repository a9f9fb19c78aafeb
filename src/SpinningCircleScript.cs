using UnityEngine;

public class SpinningCircleScript : MonoBehaviour
{
    public int speed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Turns speed degrees per second about Z, independent of frame rate.
        gameObject.transform.Rotate(Vector3.forward * speed * Time.deltaTime);
    }
}
