/*
 * Plays door open and hit clips as one-shots. Any sound already playing on the source is stopped
 * first.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class DoorSound : MonoBehaviour {

    private AudioSource source;
    public AudioClip OpenClip;
    public AudioClip HitClip;

    // Use this for initialization
    void Awake()
    {
        source = GetComponent<AudioSource>();
        source.loop = false;
        source.playOnAwake = false;
    }

    public void PlayOpenSound()
    {
        // Stopping first keeps open and hit sounds from overlapping on this source.
        if (source.isPlaying)
            source.Stop();

        source.PlayOneShot(OpenClip);
    }

    public void PlayHitSound()
    {
        if (source.isPlaying)
            source.Stop();

        source.PlayOneShot(HitClip);
    }
}
