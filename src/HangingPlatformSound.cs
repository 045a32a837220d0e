/*
 * Plays this object's AudioSource while the main character is inside the trigger and stops it on
 * exit.
 */
using UnityEngine;

public class HangingPlatformSound : MonoBehaviour 
{
    private AudioSource source;
    private bool playing;

    void Awake()
    {
        playing = false;
        source = GetComponent<AudioSource>();
    }

    void OnTriggerEnter(Collider c)
    {
        // The playing flag ignores repeated entries, so one exit always matches one start.
        if(c.gameObject.layer == (int)GameLayers.MainCharacter && !playing)
        {
            playing = true;
            source.Play();
        }
    }

    void OnTriggerExit(Collider c)
    {
        if (c.gameObject.layer == (int)GameLayers.MainCharacter && playing)
        {
            playing = false;
            source.Stop();
        }
    }
}
