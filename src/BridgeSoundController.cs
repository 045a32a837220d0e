/*
 * Plays one randomly chosen clip from clips. A request is skipped while the source reports it is
 * playing, so rapid calls do not stack.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class BridgeSoundController : MonoBehaviour 
{
    public AudioClip[] clips;
    private AudioSource source;

    void Awake()
    {
        source = GetComponent<AudioSource>();
    }

    public void PlaySound()
    {
        if (!source.isPlaying)
        {
            // Random.Range with int bounds excludes the upper bound, so any index from 0 to
            // clips.Length - 1 can be picked.
            source.PlayOneShot(clips[Random.Range(0, clips.Length)]);
        }
    }
}
