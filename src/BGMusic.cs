/*
 * Turns background music on or off through the volume of the AudioSource on the object tagged
 * "music", and swaps the button image to match. The on/off state is the PlayerPrefs key
 * bgMusicPlaying, where 1 means on and is also the default. Start applies the saved state. Each
 * click re-reads the key, flips it, applies it and saves it at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class BGMusic : MonoBehaviour
{
    public Sprite bgMusicOff, bgMusicOn;
    private GameObject bgMusicSource;
    private int bgMusicPlaying;
    public float volume = 0.1f;
    // Start is called before the first frame update
    void Start()
    {
        bgMusicSource = GameObject.FindGameObjectWithTag("music");
        bgMusicPlaying = PlayerPrefs.GetInt("bgMusicPlaying", 1);
        if(bgMusicPlaying == 1)
        {
            bgMusicSource.GetComponent<AudioSource>().volume = volume;
            GetComponent<Image>().sprite = bgMusicOn;
        }
        else
        {
            bgMusicSource.GetComponent<AudioSource>().volume = 0f;
            GetComponent<Image>().sprite = bgMusicOff;
        }
    }

    private void OnEnable()
    {
        // OnEnable runs before Start, so the music source is found before either Start or a click
        // uses it.
        bgMusicSource = GameObject.FindGameObjectWithTag("music");
    }

    private void Awake()
    {
        
    }

    public void OnBGMusicButtonClicked()
    {
        // The stored value is read again rather than the field, so the toggle always follows what
        // is saved.
        bgMusicPlaying = PlayerPrefs.GetInt("bgMusicPlaying", 1);
        if(bgMusicPlaying == 1)//music on
        {
            bgMusicSource.GetComponent<AudioSource>().volume = 0f;
            GetComponent<Image>().sprite = bgMusicOff;
            PlayerPrefs.SetInt("bgMusicPlaying", 0);
            PlayerPrefs.Save();
        }
        else
        {
            bgMusicSource.GetComponent<AudioSource>().volume = volume;
            GetComponent<Image>().sprite = bgMusicOn;
            PlayerPrefs.SetInt("bgMusicPlaying", 1);
            PlayerPrefs.Save();
        }
    }
}
