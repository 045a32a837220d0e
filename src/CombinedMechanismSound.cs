/*
 * Loops the mechanism clip on request. Play and stop checks make repeated calls harmless, so
 * callers can invoke them every frame.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class CombinedMechanismSound : MonoBehaviour
{
    public AudioClip mechanismClip;
    private AudioSource source;

	// Use this for initialization
	void Awake () 
    {
        source = GetComponent<AudioSource>();
        source.clip = mechanismClip;
        source.loop = true;
	}

    public void PlayMechanismSound()
    {
        if(!source.isPlaying)
        {
            source.Play();
        }
    }

    public void StopMechanismSound()
    {
        if(source.isPlaying)
        {
            source.Stop();
        }
    }
}
