/*
 * Pulsing obstacle that flashes between two colors. Start sends size code 6000 + x to get its
 * colors, starts ColorFlash and records its scale bounds. Update eases the scale back and forth
 * between the starting scale and scaleDownTo times it. The ObstacleSpawner broadcast makes it ask
 * ColorSchemeManager for the new scheme.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DeathSquare : MonoBehaviour
{
    public Color color1, color2;
    public float timeGap;
    public int x;
    float size;
    public float scaleSpeed = 0.01f;//speed of scalling
    public float scaleDownTo = 0.5f;//target size
    Vector3 maxSize;
    Vector3 minSize;
    Vector3 currentSize;
    Vector3 targetSize;

    public delegate void DeathSquareDelegate(GameObject platform, float size);
    public static event DeathSquareDelegate OnSpriteChange;
    public static event DeathSquareDelegate SpriteChangeOnStart;
    
    void Start()
    {
        size = 6000;
        // With x 0 the code is 6000 and the colors keep the scheme's order. With x 1 the code is
        // 6001 and the two colors are swapped.
        SpriteChangeOnStart(this.gameObject, size + x);
        StartCoroutine(ColorFlash(timeGap));

        currentSize = maxSize = transform.localScale;
        // A starting scale of (2, 2, 1) with scaleDownTo 0.5 gives a minimum of (1, 1, 1). z is
        // held at 1.
        targetSize = minSize = new Vector3(maxSize.x * scaleDownTo, maxSize.y * scaleDownTo, 1f);//minSize is 50% of maxSize
    }

    void Update()
    {
        // MoveTowards never overshoots, so currentSize reaches targetSize exactly, which the
        // equality check needs.
        currentSize = Vector3.MoveTowards(currentSize, targetSize, scaleSpeed * Time.deltaTime);
        transform.localScale = currentSize;

        if (currentSize == targetSize)//if current scale reaches target , then change target
        {
            if(targetSize == maxSize)
            {
                targetSize = minSize;
                
            }
            else
            {
                targetSize = maxSize;
            }
        }

    }

    /// <summary>
    /// Each step waits timeGap seconds. Any color other than color1 is replaced by color1, so the
    /// first flash sets color1 unless the sprite already shows it.
    /// </summary>
    IEnumerator ColorFlash(float timeGap)
    {
        while (true)
        {
            yield return new WaitForSeconds(timeGap);
            if (this.gameObject.GetComponent<SpriteRenderer>().color == color1)
            {
                this.gameObject.GetComponent<SpriteRenderer>().color = color2;

            }
            else
            {
                this.gameObject.GetComponent<SpriteRenderer>().color = color1;

            }
        }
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
        OnSpriteChange(this.gameObject, size + x);
    }

}
