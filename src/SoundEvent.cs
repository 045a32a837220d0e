/*
 * Base for one-time sound triggers. Subclasses decide when to call PlayClip, which plays the
 * assigned clip only the first time.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundEvent : MonoBehaviour
{
    private bool played;

    public AudioClip clip;
    private AudioSource source;

    /// <summary>
    /// Subclasses that override Awake must call this one, or source stays unassigned.
    /// </summary>
    protected virtual void Awake()
    {
        source = GetComponent<AudioSource>();
        source.clip = clip;

        played = false;
    }

    protected void PlayClip()
    {
        // played is never reset, so the clip plays at most once per component lifetime.
        if(!played)
        {
            source.Play();
            played = true;
        }
    }
}
