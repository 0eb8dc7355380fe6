using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the game's sound effects through one AudioSource. The static ad is set in Awake, so other
/// scripts reach the scene's audio manager as audiomanager.ad.
/// </summary>
public class audiomanager : MonoBehaviour
{
    public static audiomanager ad;
    public Slider musicSlider;
    public Slider sfxSlider;
    public AudioSource audioSource;
    public AudioClip countdownClip;
    public AudioClip audienceClip;
    public AudioClip winClip;
    public AudioClip applauseClip;
    public AudioClip booClip;
    public AudioClip boostClip;
    public AudioClip clickClip;

    void Awake()
    {
        ad = this;
    }

    public void countdown()
    {
        audioSource.PlayOneShot(countdownClip);
    }

    public void audienceSound()
    {
        audioSource.PlayOneShot(audienceClip);
    }

    public void winSOund()
    {
        audioSource.PlayOneShot(winClip);
    }

    public void appllauseSound()
    {
        audioSource.PlayOneShot(applauseClip);
    }

    public void booSound()
    {
        audioSource.PlayOneShot(booClip);
    }

    public void boostSound()
    {
        audioSource.PlayOneShot(boostClip);
    }

    public void clickSound()
    {
        audioSource.PlayOneShot(clickClip);
    }
}
