/*
 * Fades the background in and out by playing MaxVolume and DownVolume animator states on this
 * object.
 */
using UnityEngine;

public class MainBackgroundManager : MonoBehaviour 
{
    private Animator anim;
    private AudioSource source;

    void Awake()
    {
        anim = GetComponent<Animator>();
        source = GetComponent<AudioSource>();
    }

    public void PlaySound()
    {
        // Volume is zeroed before the MaxVolume state, so playback restarts from silence.
        source.volume = 0;
        anim.Play("MaxVolume");
    }

    public void MuteSound()
    {
        anim.Play("DownVolume");
    }
}
