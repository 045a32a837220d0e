/*
 * Starts this object's AudioSource when an activator enters and stops it when the activator
 * restarts.
 */
using UnityEngine;

public class CollapseRuinSound : MonoBehaviour, IActivable
{
    private AudioSource source;

	// Use this for initialization
	void Awake () 
    {
        source = GetComponent<AudioSource>();
	}
	
   

    public void OnActivatorEnter()
    {
        source.Play();
    }

    public void OnActivatorRestart()
    {
        source.Stop();
    }
}
