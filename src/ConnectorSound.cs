/*
 * Mirrors the parent Connector's state every frame. Connected plays the connected clip,
 * Disconnecting plays the disconnect clip, and any other state stops the source.
 */
using UnityEngine;

public class ConnectorSound : MonoBehaviour 
{
    public AudioClip clipConnected;
    public AudioClip clipDisconected;

    private AudioSource source;
    private Connector connector;

	// Use this for initialization
	void Awake () 
    {
        source = GetComponent<AudioSource>();
        // Looks upward from this object, so the connector must be on it or on an ancestor.
        connector = GetComponentInParent<Connector>();

        source.clip = clipConnected;
	}
	
    void Update()
    {
        if (connector.state == Connector.ConnectionState.Connected)
        {
            source.clip = clipConnected;
            // Playback only starts when idle, so a clip change takes effect once the current
            // playback ends or is stopped.
            if (!source.isPlaying)
            {
                source.Play();
            }
        }
        else if (connector.state == Connector.ConnectionState.Disconnecting)
        {
            source.clip = clipDisconected;
            if (!source.isPlaying)
            {
                source.Play();
            }
        }
        else
        {
            if(source.isPlaying)
            {
                source.Stop();
            }
        }
    }
}
