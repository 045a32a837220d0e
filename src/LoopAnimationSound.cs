/*
 * Plays the assigned clip as a one-shot when an activator enters and stops the source when the
 * activator restarts.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class LoopAnimationSound : MonoBehaviour, IActivable
{
    public AudioClip clip;
    private AudioSource source;

    void Awake()
    {
        source = GetComponent<AudioSource>();
        // Turned off so nothing sounds until an activator fires.
        source.playOnAwake = false;
        source.loop = false;
    }

    public void OnActivatorEnter()
    {
        source.PlayOneShot(clip);
    }

    public void OnActivatorRestart()
    {
        source.Stop();
    }
}
