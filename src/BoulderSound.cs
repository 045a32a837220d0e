/*
 * Loops this object's AudioSource while its Rigidbody moves. It stops the sound only after the
 * body has stayed nearly still for pauseAfterSound seconds, so short stalls between bumps do not
 * cut it.
 */
using UnityEngine;

public class BoulderSound : MonoBehaviour {
    private Rigidbody rigid;
    private AudioSource source;
    private float timeToPause;

    public float pauseAfterSound = 0.2f;

	void Awake () {
        rigid = GetComponent<Rigidbody>();
        source = GetComponent<AudioSource>();
        source.loop = true;
	}
	
	void Update () {
	    // Uses squared speed, so 0.1 is about 0.32 units per second; a speed of 0.3 (squared 0.09)
	    // counts as still.
	    if(rigid.velocity.sqrMagnitude > 0.1f)
        {
            // Any movement resets the stillness timer, so the grace period always starts from the
            // last moving frame.
            timeToPause = 0;
            if (!source.isPlaying)
            {
                source.Play();
            }
        }
        else
        {
            timeToPause += Time.deltaTime;
            if (timeToPause >= pauseAfterSound)
            {
                if (source.isPlaying)
                {
                    source.Stop();
                }
            }
        }
	}
}
