using UnityEngine;

/// <summary>
/// Fades its AudioSource: Play starts it and raises the volume toward LerpBaseVolume, Stop lowers
/// the volume and stops the source at zero. fadeSpeed is in volume per second.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class SoundFader : MonoBehaviour
{
    public float fadeSpeed = 1.0f;

    private AudioSource source;
    private float baseVolume = 1.0f;
    private bool fadingOut;

    /// <summary>
    /// The volume Play fades toward, kept within 0 and 1.
    /// </summary>
    public float LerpBaseVolume
    {
        set { baseVolume = Mathf.Clamp01(value); }
    }

    void Awake()
    {
        source = GetComponent<AudioSource>();
    }

    public void Play()
    {
        fadingOut = false;
        if (!source.isPlaying)
        {
            source.volume = 0;
            source.Play();
        }
    }

    public void Stop()
    {
        fadingOut = true;
    }

    void Update()
    {
        if (!source.isPlaying)
            return;

        float target = fadingOut ? 0 : baseVolume;
        source.volume = Mathf.MoveTowards(source.volume, target, fadeSpeed * Time.deltaTime);

        if (fadingOut && source.volume <= 0)
        {
            source.Stop();
        }
    }
}
