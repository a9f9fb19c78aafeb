using UnityEngine;
using UnityEngine.UI;

public class TutorialMenu : MonoBehaviour
{
    [SerializeField]
    int size;

    [SerializeField]
    int currentImage;

    public Sprite[] tutorialImages;
    public Image tutorialHolder;

    // The display that starts the game
    public GameObject startPage;

    void Start()
    {
        currentImage = 0;
        // size is the last valid index, not the count: 3 images give 2. An empty array makes it
        // -1, and the first lookup throws.
        size = tutorialImages.Length - 1;
        tutorialHolder.GetComponent<Image>().sprite = tutorialImages[currentImage];
    }

    // Changes the image to the one diplaying to the right
    public void Right()
    {
        // Wraps past the last image to the first: with size 2, 0→1→2→0.
        if (currentImage == size) { currentImage = 0; }
        else { currentImage++; }

        tutorialHolder.GetComponent<Image>().sprite = tutorialImages[currentImage];
    }

    // Changes the image to the one diplaying to the left
    public void Left()
    {
        // Wraps from the first image back to the last.
        if (currentImage == 0) { currentImage = size; }
        else { currentImage--; }

        tutorialHolder.GetComponent<Image>().sprite = tutorialImages[currentImage];
    }

    // Closes the tutorial page and opens the start page
    public void CloseTutorial()
    {
        this.gameObject.SetActive(false);
        startPage.SetActive(true);
    }
}
