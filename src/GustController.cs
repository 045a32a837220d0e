/*
 * Plays this object's AudioSource each time the main character enters the trigger.
 */
using UnityEngine;

public class GustController : MonoBehaviour {

    private AudioSource source;

    void Awake()
    {
        source = GetComponent<AudioSource>();
        source.loop = false;
    }

    void OnTriggerEnter(Collider c)
    {
        if(c.gameObject.layer == (int)GameLayers.MainCharacter)
        {
            // Play restarts the clip if it is already playing, so each entry starts the gust from
            // its beginning.
            source.Play();
        }
    }
}
