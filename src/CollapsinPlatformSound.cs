/*
 * Exposes a single call that plays the assigned clip as a full-volume one-shot on this object's
 * required AudioSource.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class CollapsinPlatformSound : MonoBehaviour 
{
    public AudioClip clip;
    private AudioSource source;

	// Use this for initialization
	void Awake () 
    {
        source = GetComponent<AudioSource>();
	}
	
	public void PlaySound () 
    {
       source.PlayOneShot(clip, 1);
	}
}
