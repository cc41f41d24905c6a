/*
 * Cycles an Image through sprites without end, from a coroutine started in Start. It swaps to the
 * next sprite after each interval of time seconds of real time.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class UIImageAnimation : MonoBehaviour
{
    public Sprite[] sprites;

    private Image image;
    public float time = 0.2f;

    void Start()
    {
        image = GetComponent<Image>();
        StartCoroutine(anim());
    }

    IEnumerator anim()
    {
        while (true)
        {
            // An empty array still waits one interval per pass, so the endless loop always yields
            // and does not freeze the frame.
            if (sprites != null && sprites.Length == 0)
            {
                yield return new WaitForSecondsRealtime(time);
                continue;
            }
            foreach (Sprite sprite in sprites)
            {
                yield return new WaitForSecondsRealtime(time);
                image.sprite = sprite;
            }
        }
    }
}
