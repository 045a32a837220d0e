using UnityEngine;

/// <summary>
/// Gives its AudioSource a random pitch between minPitch and maxPitch before each play.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class RandomPitchModifier : MonoBehaviour, ISoundModifier
{
    public float minPitch = 0.9f;
    public float maxPitch = 1.1f;

    public void ApplyModifications()
    {
        GetComponent<AudioSource>().pitch = Random.Range(minPitch, maxPitch);
    }
}
