/*
 * Keeps an array of color schemes and paints the current one onto obstacles, the player, ground
 * particles, the score and the death explosions. Obstacles call in through static events with a
 * numeric size code that selects what to recolor. ApplyColorScheme paints using the pending index
 * n and then commits it to oldn. CorrectColorScheme first drops back to oldn, so objects that just
 * started match what is already on screen. Update keeps n different from oldn whenever there are
 * two or more schemes, so the next broadcast brings a new scheme.
 */
using UnityEngine;

public class ColorSchemeManager : MonoBehaviour
{
    public GameObject groundParticles, score, deathExplosionParticle1, deathExplosionParticle2, breakingWall;
    /// <summary>
    /// n is the pending scheme index; oldn is the last one applied.
    /// </summary>
    int n, oldn;
    /// <summary>
    /// Serializable lets entries be edited in the inspector. Each entry has sprites for full and
    /// half platforms of both tags, the circle and the active box, plus two colors.
    /// </summary>
    [System.Serializable]
    public class ColorScheme
    {
        public Sprite plat1, plat2, plat1_50, plat2_50, circle, boxSpriteActive, BoxSpriteInactive;
        public Color color1, color2;
    }
    public ColorScheme[] scheme;
    public GameObject player;
    // Start is called before the first frame update
    void Start()
    {
        n = oldn = 0;
        groundParticles.GetComponent<GroundParticles>().color1 = scheme[n].color1;
        groundParticles.GetComponent<GroundParticles>().color2 = scheme[n].color2;
    }

    // Update is called once per frame
    void Update()
    {
        
        // This rerolls until n differs from oldn. The integer Random.Range gives 0 to Length-1.
        // With one scheme the loop is skipped and n stays 0; with two, each roll has even odds of
        // succeeding.
        while (n == oldn && scheme.Length > 1)
        {
            n = Random.Range(0, scheme.Length);
        }
        
        
    }

    /// <summary>
    /// Size codes: 10 and 5 are platform widths, 5000 is the circle, 6000 and 6001 are DeathSquares
    /// with swapped colors, and 10000 is an Explosion. Floats must match exactly, so a width of
    /// 9.99 matches no case and only the shared elements below change.
    /// </summary>
    public void ApplyColorScheme(GameObject platform, float size)
    {
        switch (size)
        {
            case 10f:
                if (platform.CompareTag("Platform1"))
                    platform.GetComponent<SpriteRenderer>().sprite = scheme[n].plat1;
                if (platform.CompareTag("Platform2"))
                    platform.GetComponent<SpriteRenderer>().sprite = scheme[n].plat2;
                break;
            case 5f:
                if (platform.CompareTag("Platform1"))
                    platform.GetComponent<SpriteRenderer>().sprite = scheme[n].plat1_50;
                if (platform.CompareTag("Platform2"))
                    platform.GetComponent<SpriteRenderer>().sprite = scheme[n].plat2_50;
                break;
            case 5000f:
                platform.GetComponent<SpriteRenderer>().sprite = scheme[n].circle;
                break;
            case 6000f:
                platform.GetComponent<DeathSquare>().color1 = scheme[n].color1;
                platform.GetComponent<DeathSquare>().color2 = scheme[n].color2;
                break;
            case 6001f:
                platform.GetComponent<DeathSquare>().color1 = scheme[n].color2;
                platform.GetComponent<DeathSquare>().color2 = scheme[n].color1;
                break;
            case 10000f:
                platform.GetComponent<Explosion>().color1 = scheme[n].color1;
                platform.GetComponent<Explosion>().color2 = scheme[n].color2;
                break;
        }
        
        // These shared elements are recolored on every call, whatever case was taken.
        player.GetComponent<SpriteRenderer>().sprite = scheme[n].boxSpriteActive;

        groundParticles.GetComponent<GroundParticles>().color1 = scheme[n].color1;
        groundParticles.GetComponent<GroundParticles>().color2 = scheme[n].color2;
        score.GetComponent<Score>().color1 = scheme[n].color1;
        score.GetComponent<Score>().color2 = scheme[n].color2;

        // The main module is a struct that refers back to the live particle system, so setting
        // startColor on this local copy still changes the system.
        var main = deathExplosionParticle1.GetComponent<ParticleSystem>().main;
        main.startColor = scheme[n].color1;

        var main1 = deathExplosionParticle2.GetComponent<ParticleSystem>().main;
        main1.startColor = scheme[n].color2;

        // Committing here lets the next Update pick a new pending index. All calls within one
        // frame, before Update runs, share the same scheme.
        oldn = n;
    }

    /// <summary>
    /// Resetting n throws away the pending pick so a new object matches the committed scheme.
    /// Update rerolls on the next frame. The player sprite and ground particles are not touched.
    /// </summary>
    public void CorrectColorScheme(GameObject platform, float size)
    {
        n = oldn;
        switch (size)
        {
            case 10f:
                if (platform.CompareTag("Platform1"))
                    platform.GetComponent<SpriteRenderer>().sprite = scheme[n].plat1;
                if (platform.CompareTag("Platform2"))
                    platform.GetComponent<SpriteRenderer>().sprite = scheme[n].plat2;
                break;
            case 5f:
                if (platform.CompareTag("Platform1"))
                    platform.GetComponent<SpriteRenderer>().sprite = scheme[n].plat1_50;
                if (platform.CompareTag("Platform2"))
                    platform.GetComponent<SpriteRenderer>().sprite = scheme[n].plat2_50;
                break;
            case 5000f:
                platform.GetComponent<SpriteRenderer>().sprite = scheme[n].circle;
                break;
            case 6000f:
                platform.GetComponent<DeathSquare>().color1 = scheme[n].color1;
                platform.GetComponent<DeathSquare>().color2 = scheme[n].color2;
                break;
            case 6001f:
                platform.GetComponent<DeathSquare>().color1 = scheme[n].color2;
                platform.GetComponent<DeathSquare>().color2 = scheme[n].color1;
                break;
            case 10000f:
                platform.GetComponent<Explosion>().color1 = scheme[n].color1;
                platform.GetComponent<Explosion>().color2 = scheme[n].color2;
                break;
        }

        score.GetComponent<Score>().color1 = scheme[n].color1;
        score.GetComponent<Score>().color2 = scheme[n].color2;

        var main = deathExplosionParticle1.GetComponent<ParticleSystem>().main;
        main.startColor = scheme[n].color1;

        var main1 = deathExplosionParticle2.GetComponent<ParticleSystem>().main;
        main1.startColor = scheme[n].color2;
    }

    /// <summary>
    /// Every obstacle type sends its start request to CorrectColorScheme and its broadcast recolor
    /// to ApplyColorScheme.
    /// </summary>
    private void OnEnable()
    {
        PlatformSpriteChange.OnSpriteChange += ApplyColorScheme;
        PlatformSpriteChange.SpriteChangeOnStart += CorrectColorScheme;
        SpinningCircle.OnSpriteChange += ApplyColorScheme;
        SpinningCircle.SpriteChangeOnStart += CorrectColorScheme;
        DeathSquare.OnSpriteChange += ApplyColorScheme;
        DeathSquare.SpriteChangeOnStart += CorrectColorScheme;
        Explosion.OnSpriteChange += ApplyColorScheme;
        Explosion.SpriteChangeOnStart += CorrectColorScheme;
    }

    private void OnDisable()
    {
        PlatformSpriteChange.OnSpriteChange -= ApplyColorScheme;
        PlatformSpriteChange.SpriteChangeOnStart -= CorrectColorScheme;
        SpinningCircle.OnSpriteChange -= ApplyColorScheme;
        SpinningCircle.SpriteChangeOnStart -= CorrectColorScheme;
        DeathSquare.OnSpriteChange -= ApplyColorScheme;
        DeathSquare.SpriteChangeOnStart -= CorrectColorScheme;
        Explosion.OnSpriteChange -= ApplyColorScheme;
        Explosion.SpriteChangeOnStart -= CorrectColorScheme;
    }

}
