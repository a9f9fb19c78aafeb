/*
 * Keeps a particle system at a fixed offset from the player and runs it only while
 * PlayerController.nextState equals Moving. It also sets the particle colour every frame from
 * ColorChecker.currentPlatform. Play and Stop are called only when that comparison changes.
 */
using UnityEngine;

public class GroundParticles : MonoBehaviour
{
    public GameObject player;
    public float x;
    public float y;
    /// <summary>
    /// Never reassigned here, so the particles run only when the player's next state is Moving.
    /// </summary>
    private PlayerController.BoxState playerState = PlayerController.BoxState.Moving;
    private ParticleSystem particles;
    public Color color1;
    public Color color2;
    public string currentString;
    private bool particleEnabled;

    // Start is called before the first frame update
    void Start()
    {
        particles = gameObject.GetComponent<ParticleSystem>();
        ChangeParticleColor(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        ChangeParticleColor(gameObject);
        // Example: x = -0.5 and y = -1 place the emitter half a unit left of the player and one
        // unit below it.
        transform.position = player.transform.position + new Vector3(x,y,0);
        if(this.playerState  == PlayerController.nextState)
        {
            // The flag keeps Play from restarting the system on every frame that the state stays
            // the same.
            if (!particleEnabled)
            {
                particles.Play();
                particleEnabled = true;
            }
        }
        else
        {
            if (particleEnabled)
            {
                particles.Stop();
                particleEnabled = false;
            }
        }
    }
    public void ChangeParticleColor(GameObject particleObject)
    {
        var main = particleObject.GetComponent<ParticleSystem>().main;
        // Any other platform value leaves the previous start colour in place.
        if(ColorChecker.currentPlatform == "Platform1")
        {
            main.startColor = color1;
        }
        if (ColorChecker.currentPlatform == "Platform2")
        {
            main.startColor = color2;
        }
    }
}
