using UnityEngine;

/// <summary>
/// The sound of a particle effect: PlaySound plays clip on its AudioSource.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class ParticleSound : MonoBehaviour
{
    public AudioClip clip;

    private AudioSource source;

    void Awake()
    {
        source = GetComponent<AudioSource>();
    }

    public void PlaySound()
    {
        source.PlayOneShot(clip);
    }
}
