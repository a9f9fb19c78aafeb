/*
 * Platform that uses its collider width as its size code. Widths of 10 and 5 match
 * ColorSchemeManager's full and half sprites. Start asks for the current scheme, and the
 * ObstacleSpawner broadcast asks again for a new one.
 */
using UnityEngine;

public class PlatformSpriteChange : MonoBehaviour
{
    float size;
    public delegate void PlatformSpriteChangeDelegate(GameObject platform, float size);
    public static event PlatformSpriteChangeDelegate OnSpriteChange;
    public static event PlatformSpriteChangeDelegate SpriteChangeOnStart;
    // Start is called before the first frame update
    void Start()
    {
        // Size must be read before either event is raised, since both send it.
        size = GetComponent<BoxCollider2D>().size.x;
        SpriteChangeOnStart(this.gameObject, size);
    }

    private void OnEnable()
    {
        ObstacleSpawner.OnSpriteChange += ChangeColorScheme;
    }

    private void OnDisable()
    {
        ObstacleSpawner.OnSpriteChange -= ChangeColorScheme;
    }

    void ChangeColorScheme()
    {
        OnSpriteChange(this.gameObject, size);
    }
}
