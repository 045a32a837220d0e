/*
 * Fades between a grabbed clip and a timer clip based on a Mechanism's flags, changing volume over
 * lerpTime seconds each frame. A static slot lets only one instance at a time play the timer clip
 * while delayed and not grabbed.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class MechanismSoundPlayer : MonoBehaviour 
{
    /// <summary>
    /// Shared by every instance; it holds the player that currently owns the timer sound, or null
    /// when no one does.
    /// </summary>
    private static MechanismSoundPlayer timePlayer;

    public AudioClip grabbedClip;
    public AudioClip timeClip;
    public Mechanism mechanism;
    private AudioSource source;

    private Coroutine cor;

    /// <summary>
    /// Seconds for a full fade between volume 0 and 1.
    /// </summary>
    public float lerpTime = 0.5f;

	// Use this for initialization
	void Awake () 
    {
        source = GetComponent<AudioSource>();
	}

    public void PlayGrabbedSound()
    {

    }

    public void PlayTimingSound()
    {

    }

    public void StopSound()
    {

    }

    public void MuteTimerSound()
    {
        // Frees the shared timer slot so another instance can claim it on its next update.
        timePlayer = null;
    }

    void Update()
    {
        if (mechanism.enabled)
        {
            if (mechanism.isGrabbed)
            {
                // A paused grab fades out instead of switching clips.
                if (mechanism.pause)
                {
                    Stop();
                }
                else
                {
                    Play(grabbedClip);
                }
            }
            else
            {
                // An instance claims the slot when it is free and keeps it while it stays delayed.
                if (mechanism.delayed &&
                    (timePlayer == null || this.Equals(timePlayer)))
                {
                    timePlayer = this;
                    Play(timeClip);
                }
                else
                {
                    // Releases the slot only when this instance holds it, so others' claims are
                    // kept.
                    if (this.Equals(timePlayer))
                    {
                        timePlayer = null;
                    }

                    Stop();
                }
            }
        }
        else
        {
            // A disabled mechanism always fades its sound out.
            Stop();
        }
    }

    void Play(AudioClip clip)
    {
        // A different clip first fades the current one out; the clip is swapped only on the frame
        // the fade ends, and the next call starts it.
        if (source.isPlaying && clip != source.clip)
        {
            Stop();
            if (!source.isPlaying)
            {
                source.clip = clip;
            }
        }
        else
        {
            if (!source.isPlaying)
            {
                // A fresh start always begins at volume 0, so every clip fades in.
                source.volume = 0;
                source.clip = clip;
                source.Play();
            }

            // Example: with lerpTime 0.5 and a 0.02 second frame, volume rises 0.04 per frame and
            // reaches 1 after about 25 frames.
            source.volume += Time.deltaTime / lerpTime;
        }
    }

    void Stop()
    {
        if (!source.isPlaying)
        {
            return;
        }

        // Fades out at the same rate as the fade in, and stops the source once the volume reaches
        // 0.
        source.volume -= Time.deltaTime / lerpTime;

        if (source.volume <= 0.0f)
        {
            source.Stop();
        }
    }
}
