/*
 * Particle obstacle colored by scheme code 10000. Start asks for the current scheme, and the
 * ObstacleSpawner broadcast asks again for a new one. Because Update rebuilds startColor every
 * frame from color1 and color2, colors pushed by ColorSchemeManager show up on the next frame.
 */
using UnityEngine;

public class Explosion : MonoBehaviour
{
    readonly int size = 10000;
    public Color color1, color2;
    public static event ExplosionDelegate OnSpriteChange;
    public delegate void ExplosionDelegate(GameObject platform, float size);
    public static event ExplosionDelegate SpriteChangeOnStart;
    void Start()
    {
         SpriteChangeOnStart(this.gameObject, size);
    }

    void Update()
    {
        ChangeParticleColor();
    }

    public void ChangeParticleColor()
    {
        var main = gameObject.GetComponent<ParticleSystem>().main;

        // With two colors, MinMaxGradient picks each particle's start color at random between
        // them.
        ParticleSystem.MinMaxGradient currentGradient = new ParticleSystem.MinMaxGradient(color1, color2);
        main.startColor = currentGradient;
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
