/*
 * Plays character one-shots: a splash when the character enters water fast enough, and climb grab,
 * step and jump sounds called by the climb state behaviour.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundCharacter : MonoBehaviour 
{
    public AudioClip swimClip;

    public AudioClip climbJumpClip;
    public AudioClip climbGrabClip;
    public AudioClip[] climbSounds;

    private AudioSource source;
    private CharacterSwim characterSwim;

    void Awake()
    {
        source = GetComponent<AudioSource>();

        characterSwim = GetComponent<CharacterSwim>();
    }
    
    #region CHARACTER SWIM
    void OnTriggerEnter(Collider c)
    {
        // Only water trigger colliders count; other trigger entries are ignored.
        if (c.gameObject.layer == (int)GameLayers.WaterTrigger)
        {
            // Looked up on each water entry; without a CharacterController no splash plays.
            CharacterController charController = GetComponent<CharacterController>();
            if (charController)
            {
                // Squared speed above 1 means faster than 1 unit per second, so slowly wading in
                // stays silent.
                if (charController.velocity.sqrMagnitude > 1.0f)
                {
                    source.PlayOneShot(swimClip, 1.0f);
                }
            }
        }
    }
    #endregion

    #region CLIMB SOUND
    public void PlayClimbGrab()
    {
        source.PlayOneShot(climbGrabClip);
    }
    public void PlayClimbSound()
    {
        // Each step picks a random clip from climbSounds; the upper bound is excluded, so every
        // index can be chosen.
        source.PlayOneShot(climbSounds[Random.Range(0, climbSounds.Length)], 1.0f);
    }
    public void PlayClimbJumpSound()
    {
        source.PlayOneShot(climbJumpClip);
    }
    #endregion
}
