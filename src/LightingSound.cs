/*
 * Plays a random clip at the volume currently held by the ray sound animator.
 */
using UnityEngine;

public class LightingSound : MonoBehaviour 
{
    public AudioClip[] clips;
    private AudioSource source;
    public RaySoundAnimator animatorController;

    void Awake()
    {
        source = GetComponent<AudioSource>();
    }

    public void PlaySound()
    {
        source.Stop();
        source.clip = clips[Random.Range(0, clips.Length)];
        // The volume is read once per call, so later changes to currentVolume do not affect a clip
        // that is already playing.
        source.volume = animatorController.currentVolume;
        source.Play();
    }
}
