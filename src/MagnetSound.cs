/*
 * Plays the ascending and/or descending sources depending on the magnet's state change.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class MagnetSound : MonoBehaviour 
{

    public AudioSource ascending;
    public AudioSource descending;
    public AudioClip NegativeClip;
    public AudioClip PositiveClip;
    public AudioClip BipolarClip;

    private AudioSource source;


    void Awake()
    {
        source = GetComponent<AudioSource>();
        source.loop = false;
    }



    public void PlaySound(int currentState, int nextState)
    {
        // The order of checks matters: (0, 2) plays ascending, (1, 0) plays descending, (1, 2)
        // plays both, and (0, 0) plays ascending because the first check wins.
        if(currentState == 0)
        {
            ascending.Play();
        }
        else if(nextState == 0)
        {
            descending.Play();
        }
        else
        {
            ascending.Play();
            descending.Play();
        }
    }
}
