/*
 * Plays this object's AudioSource when the main character leaves the trigger.
 */
using UnityEngine;

public class CharacterFallingSound : MonoBehaviour
{
    private bool played;

    private AudioSource source;

    // Use this for initialization
    void Awake()
    {
        played = false;

        source = GetComponent<AudioSource>();
    }

    void OnTriggerExit(Collider c)
    {
        // The first collider of any layer to leave sets played, so only one exit is ever
        // considered.
        if (!played)
        {
            if(c.gameObject.layer == (int)GameLayers.MainCharacter)
            {
                source.Play();
            }

            played = true;
        }
    }
}
