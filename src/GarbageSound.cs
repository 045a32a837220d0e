/*
 * Plays one random clip the first time the main character enters this box, then disables the
 * collider so it cannot fire again.
 */
using UnityEngine;


[RequireComponent(typeof(AudioSource))]
[RequireComponent(typeof(BoxCollider))]
public class GarbageSound : MonoBehaviour 
{
    public AudioClip[] clips;
    private BoxCollider col;
    private AudioSource source;

    // Use this for initialization
    void Awake()
    {
        col = GetComponent<BoxCollider>();
        // Forced to a trigger so OnTriggerEnter fires instead of a physical collision.
        col.isTrigger = true;
        source = GetComponent<AudioSource>();
    }

    void OnTriggerEnter(Collider c)
    {
        if (c.gameObject.layer == (int)GameLayers.MainCharacter)
        {
            // The collider stays off until something else re-enables it.
            col.enabled = false;
            source.PlayOneShot(clips[Random.Range(0, clips.Length)]);
        }
    }

}
