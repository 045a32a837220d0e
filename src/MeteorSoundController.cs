using UnityEngine;

/// <summary>
/// A meteor's sounds on its AudioSource: the flight and the collision clip.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class MeteorSoundController : MonoBehaviour
{
    public AudioClip flightClip;
    public AudioClip collisionClip;

    /// <summary>
    /// Called from MeteorActivation's OnEnable, which may come before this object's Awake, so
    /// the source is looked up here.
    /// </summary>
    public void PlayFlightSound()
    {
        GetComponent<AudioSource>().PlayOneShot(flightClip);
    }

    public void PlayCollisionSound()
    {
        GetComponent<AudioSource>().PlayOneShot(collisionClip);
    }
}
