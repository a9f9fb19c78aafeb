/*
 * Spins its object around the z axis from a random starting angle. It raises static events with
 * the object and a fixed size once at start, and again whenever ObstacleSpawner signals a sprite
 * change, so listeners can restyle it.
 */
using UnityEngine;

public class SpinningCircle : MonoBehaviour
{

    public delegate void SpinningCircleDelegate(GameObject platform, float size);
    public static event SpinningCircleDelegate OnSpriteChange;
    public static event SpinningCircleDelegate SpriteChangeOnStart;

    public int speed = 10;
    private float size;

    void Start()
    {
        transform.rotation = Quaternion.Euler(new Vector3(0,0,Random.Range(0, 360)));
        size = 5000;
        SpriteChangeOnStart(this.gameObject, size);
    }

    private void Update()
    {
        // Speed is in degrees per second; multiplying by deltaTime keeps the spin independent of
        // frame rate.
        gameObject.transform.Rotate(Vector3.forward * speed * Time.deltaTime);
    }

    private void OnEnable()
    {
        ObstacleSpawner.OnSpriteChange += ChangeColorScheme;
    }

    private void OnDisable()
    {
        ObstacleSpawner.OnSpriteChange -= ChangeColorScheme;
    }

    private void ChangeColorScheme()
    {
        OnSpriteChange(this.gameObject, size);
    }
}
