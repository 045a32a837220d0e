/*
 * Plays the assigned lever clip when an activator enters, applying every sound modifier on the
 * same GameObject first. A restart stops the source.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class LeverSound : MonoBehaviour, IActivable
{
    private AudioSource source;
    public AudioClip clip;

    void Awake()
    {
        source = GetComponent<AudioSource>();
        source.clip = clip;
    }

    public void OnActivatorEnter()
    {
       // Collects components on the source's GameObject that implement ISoundModifier, so they can
       // change the source before it plays.
       ISoundModifier[] modifiers = source.GetComponents<ISoundModifier>();
        foreach(ISoundModifier modifier in modifiers)
        {
            modifier.ApplyModifications();
        }

        // Plays source.clip, which Awake set from clip, so a modifier could change what plays.
        source.PlayOneShot(source.clip);
    }

    public void OnActivatorRestart()
    {
        if(source.isPlaying)
        {
            source.Stop();
        }
    }

}
