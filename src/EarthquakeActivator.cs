/*
 * Turns notification callbacks into earthquake volume changes. The start callback restarts a
 * looping sound and plays the MaxVolume animator state. End, exit and return all play DownVolume,
 * and cancel does nothing. Each call is skipped when no sound controller is assigned.
 */
using UnityEngine;

public class EarthquakeActivator : MonoBehaviour, INotify
{
    public EarthquakeSound soundController;

    public void OnStart()
    {
        if(soundController != null)
        {
            soundController.IncreaseVolume();
        }      
    }

    public void OnEnd()
    {
        if(soundController != null)
        {
            soundController.DownVolume();
        }
    }

    public void OnExit()
    {
        if (soundController != null)
        {
            soundController.DownVolume();
        }
    }

    public void OnReturn()
    {
        if(soundController != null)
        {
            soundController.DownVolume();
        }
    }

    public void OnCancel()
    {
    }
}

[RequireComponent(typeof(Animator))]
[RequireComponent(typeof(AudioSource))]
public class EarthquakeSound : MonoBehaviour 
{
    private AudioSource source;
    private Animator soundAnimator;

    void Awake()
    {
        soundAnimator = GetComponent<Animator>();
        source = GetComponent<AudioSource>();
        source.loop = true;
    }

    public void IncreaseVolume()
    {
        // Stop then Play restarts the loop from its beginning before the volume state runs.
        source.Stop();
        source.Play();
        soundAnimator.Play("MaxVolume");
    }

    public void DownVolume()
    {
        // Only switches the animator state; the looping source itself is never stopped here.
        soundAnimator.Play("DownVolume");
    }

}
