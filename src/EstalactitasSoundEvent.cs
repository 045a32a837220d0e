/*
 * Plays the base SoundEvent clip once, on the first trigger entry by anything that is not the main
 * character.
 */
using UnityEngine;

public class EstalactitasSoundEvent : SoundEvent 
{
    void OnTriggerEnter(Collider c)
    {
        if(c.gameObject.layer != (int)GameLayers.MainCharacter)
        {
            PlayClip();
        }
    }
}
