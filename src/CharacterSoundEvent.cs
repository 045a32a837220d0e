using UnityEngine;

/// <summary>
/// Plays the base SoundEvent clip once, on the first entry by the main character.
/// </summary>
public class CharacterSoundEvent : SoundEvent {

    void OnTriggerEnter(Collider c)
    {
        if(c.gameObject.layer == (int)GameLayers.MainCharacter)
        {
            PlayClip();
        }
    }
}
