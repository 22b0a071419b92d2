/*
 * Plays the hover or click clip once on myFx; one-shot clips can overlap.
 */
using UnityEngine;

public class buttonSound : MonoBehaviour
{
    public AudioSource myFx;
    public AudioClip hoverFx;
    public AudioClip clickFx;

    public void HoverSound()
    {
        myFx.PlayOneShot(hoverFx);
    }

    public void ClickSound()
    {
        myFx.PlayOneShot(clickFx);
    }

    
}
