/*
 * Plays a random clip when the main character collides, then blocks further hits for delaySound
 * seconds.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class HitWood : MonoBehaviour {

    public AudioClip[] clips;

    private AudioSource source;

    private bool playingSound;

    public float delaySound = 3;
	// Use this for initialization
	void Awake ()
    {
        source = GetComponent<AudioSource>();
        playingSound = false;
	}

    void OnCollisionEnter(Collision collision)
    {
        // All three conditions must hold, so a hit during the cooldown or during playback is
        // dropped.
        if(collision.gameObject.layer == (int)GameLayers.MainCharacter && !source.isPlaying && !playingSound)
        {           
            source.PlayOneShot(clips[Random.Range(0, clips.Length)]);
            playingSound = true;
            // Invoke calls CanPlaying by name after delaySound seconds; the default is 3.
            Invoke("CanPlaying", delaySound);
        }
    }

    void CanPlaying()
    {
        playingSound = false;
    }
}
