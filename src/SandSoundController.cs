/*
 * Plays the sand landing clip at half volume and the jump start and end clips at full volume, all
 * as one-shots.
 */
using UnityEngine;

public class SandSoundController : MonoBehaviour {
    private AudioSource source;
    public AudioClip LandingClip;
    public AudioClip StartJumpClip;
    public AudioClip EndJumpClip;

    void Awake()
    {
        source = GetComponent<AudioSource>();
    }

    public void PlayLandingClip()
    {
        source.PlayOneShot(LandingClip, 0.5f);
    }

    public void PlayStartJumpClip()
    {
        source.PlayOneShot(StartJumpClip, 1.0f);
    }

    public void PlayEndJumpClip()
    {
        source.PlayOneShot(EndJumpClip, 1.0f);
    }
}
