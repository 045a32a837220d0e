/*
 * Plays the interact and save clips as one-shots on this object's AudioSource.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SAvePointSoundController : MonoBehaviour {

    public AudioClip interactClip;
    public AudioClip SaveClip;
    private AudioSource source;

    void Awake()
    {
        source = GetComponent<AudioSource>();
    }

    public void PlayInteractClip()
    {
        source.PlayOneShot(interactClip);
    }

	public void PlaySaveClip () 
    {
        source.PlayOneShot(SaveClip);
	}
}
