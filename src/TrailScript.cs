using UnityEngine;

public class TrailScript : MonoBehaviour
{
    /// <summary>
    /// The trail shows only while PlayerController.nextState equals Vaulting.
    /// </summary>
    PlayerController.BoxState playerState = PlayerController.BoxState.Vaulting;
    private bool particleEnabled = false;
    private ParticleSystem particles;
    // Start is called before the first frame update
    void Start()
    {
        particles = GetComponent<ParticleSystem>();
    }

    // Update is called once per frame
    void Update()
    {
        if(playerState == PlayerController.nextState)
        {
            // The flag makes Play and Stop run once per state change instead of every frame.
            if(particleEnabled == false)
            {
                particles.Play();
                particleEnabled = true;
            }
        }
        else if(particleEnabled == true)
        {
            particles.Stop();
            particleEnabled = false;
        }
    }
}
