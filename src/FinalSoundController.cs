/*
 * Plays this object's AudioSource when PlayFinalSound is called, using whatever clip the source
 * holds.
 */
using UnityEngine;

public class FinalSoundController : MonoBehaviour 
{
    private AudioSource source;

	// Use this for initialization
	void Awake () 
    {
        source = GetComponent<AudioSource>();
	}

    public void PlayFinalSound()
    {
        source.Play();
    }
}
