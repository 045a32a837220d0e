/*
 * Plays the assigned clip as a full-volume one-shot on this object's required AudioSource when
 * PlaySound is called.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class BranchSound : MonoBehaviour 
{
    public AudioClip clip;
    private AudioSource source;

	void Awake () 
    {
        source = GetComponent<AudioSource>();
	}

	public void PlaySound () 
    {
       source.PlayOneShot(clip, 1);
	}
}
