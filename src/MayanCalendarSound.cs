/*
 * Plays the open and close door clips as full-volume one-shots.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class MayanCalendarSound : MonoBehaviour 
{
    private AudioSource source;
    public AudioClip OpenDoorClip;
    public AudioClip CloseDoorClip;

    void Awake()
    {
        source = GetComponent<AudioSource>();
    }

    public void PlayOpenDoor()
    {
        source.PlayOneShot(OpenDoorClip, 1);
    }

    public void PlayCloseDoor()
    {
        source.PlayOneShot(CloseDoorClip, 1);
    }
}
