/*
 * Loads audio clips from Resources when the scene starts, and plays them once through this
 * object's AudioSource when other code calls the static PlaySound with a key. The clips and the
 * source are static, so PlaySound only works after Start has run on an instance.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{

    public static AudioClip vaultSound, fallSound,gameOverSound,randomBlockSound,breakingWallSound,tickSound,goSound,coinSound;
    static AudioSource audioSource;
    // Start is called before the first frame update
    void Start()
    {
        fallSound = Resources.Load<AudioClip>("fall4");
        gameOverSound = Resources.Load<AudioClip>("FallSound");
        breakingWallSound = Resources.Load<AudioClip>("FallSound");
        coinSound = Resources.Load<AudioClip>("coinSound");
        // The source is stored in a static field, so if there is more than one SoundManager, the
        // last one whose Start runs supplies it.
        audioSource = GetComponent<AudioSource>();
    }


    public static void PlaySound (string clip)
    {
        // Keys are matched exactly and case-sensitively, and an unmatched key plays nothing. Some
        // keys differ from the field names: "gameOver" plays gameOverSound and "tick" plays
        // tickSound.
        switch(clip)
        {
            case "fallSound":
                audioSource.PlayOneShot(fallSound);
                break;
            case "gameOver":
                audioSource.PlayOneShot(gameOverSound);
                break;
            case "breakingWallSound":
                audioSource.PlayOneShot(breakingWallSound);
                break;
            case "randomBlockSound":
                audioSource.PlayOneShot(randomBlockSound);
                break;
            case "tick":
                audioSource.PlayOneShot(tickSound);
                break;
            case "coinSound":
                audioSource.PlayOneShot(coinSound);
                break;
        }
    }
}
