/*
 * Loops this object's AudioSource, either restarting it from the beginning or stopping it on
 * request.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class LiftSoundController : MonoBehaviour 
{
    private AudioSource source;

    void Awake()
    {
        source = GetComponent<AudioSource>();
        source.loop = true;
    }

    public void StopSound()
    {
        source.Stop();
    }

    public void PlaySoundEnter()
    {
        // Stopping first makes every enter call restart the loop instead of continuing it.
        if (source.isPlaying)
            source.Stop();

        source.Play();
    }
}
