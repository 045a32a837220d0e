/*
 * Keeps this AudioSource playing exactly while the assigned WireMover component is enabled,
 * checking once per frame.
 */
using UnityEngine;

public class ConveyorSoundManager : MonoBehaviour {

    public WireMover wireMover;
    private AudioSource source;
    private Vector3 lastPosition;

    // Use this for initialization
    void Awake () 
    {
        source = GetComponent<AudioSource>();
	}

    void Update()
    {
        if(wireMover.enabled)
        {
            PlaySound();
        }
        else
        {
            StopSound();
        }
    }

    private void PlaySound()
    {
        // The isPlaying guards keep the per-frame calls from restarting or re-stopping the sound.
        if(!source.isPlaying)
        {
            source.Play();
        }
    }

    private void StopSound()
    {
        if(source.isPlaying)
        {
            source.Stop();
        }
    }
}
