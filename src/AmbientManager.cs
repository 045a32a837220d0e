using UnityEngine;

/// <summary>
/// Plays the ambient loop of a season on its AudioSource: clips holds one clip per
/// ChangeStation.Stations value, SUMMER (1) first.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class AmbientManager : MonoBehaviour
{
    public AudioClip[] clips;

    private AudioSource source;

    void Awake()
    {
        source = GetComponent<AudioSource>();
    }

    /// <summary>
    /// station is 1 to 4.
    /// </summary>
    public void changeAmbient(int station)
    {
        source.clip = clips[station - 1];
        source.Play();
    }
}
