/*
 * Plays a looping clip while a grabbed mechanism is pulled and a return clip while it moves back
 * after release, ending with a stop clip. Movement is measured against the last position recorded
 * above a threshold, and the sound stops after pauseAfterSeconds without such movement.
 */
using UnityEngine;

public class MechanismSound : MonoBehaviour {

    public Mechanism mechanism;

    public AudioClip outClip;
    public AudioClip returnClip;
    public AudioClip stopedClip;

    private AudioSource source;

    private Vector3 lastPosition;
    private bool canReturn;
    private float timeToPause;

    /// <summary>
    /// The inspector slider caps the pause at a quarter of a second.
    /// </summary>
    [Range(0.0f, 0.25f)]
    public float pauseAfterSeconds = 0.25f;

	// Use this for initialization
	void Awake ()
    {
        // Tracks the parent's position, so this component expects to sit on a child of the moving
        // object.
        lastPosition = transform.parent.position;
        source = GetComponent<AudioSource>();

        // An inspector assignment takes priority; otherwise the nearest Mechanism on this object
        // or an ancestor is used.
        if (mechanism == null)
        {
            mechanism = GetComponentInParent<Mechanism>();
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (mechanism)
        {
            if (mechanism.isGrabbed)
            {
                // Arms the return sound for when the mechanism is released.
                canReturn = true;
                // lastPosition only moves when this threshold is crossed, so slow motion
                // accumulates across frames; 0.05 squared means about 0.22 units.
                if ((transform.parent.position - lastPosition).sqrMagnitude > 0.05f)
                {
                    timeToPause = 0;
                    if (!source.isPlaying)
                    {
                        source.clip = outClip;
                        source.Play();
                    }
                    lastPosition = transform.parent.position;
                }
                else
                {
                    // Each frame without enough movement adds to the pause timer.
                    timeToPause += Time.deltaTime;
                    if (timeToPause >= pauseAfterSeconds)
                    {
                        if (source.isPlaying)
                            source.Stop();
                    }
                }
            }
            else if (canReturn)
            {
                // The returning threshold compares squared distance with returnSpeed times the
                // frame time, so it shrinks at higher frame rates.
                if ((transform.parent.position - lastPosition).sqrMagnitude > mechanism.returnSpeed * Time.deltaTime)
                {
                    timeToPause = 0;
                    if (!source.isPlaying)
                    {
                        source.clip = returnClip;
                        source.Play();
                    }
                    lastPosition = transform.parent.position;

                }
                else
                {
                    timeToPause += Time.deltaTime;
                    // The stop clip needs the return sound to still be playing; otherwise the
                    // timer keeps growing and canReturn stays set.
                    if (timeToPause >= pauseAfterSeconds && source.isPlaying)
                    {
                        // Disarms the return branch until the mechanism is grabbed again.
                        canReturn = false;
                        source.Stop();

                        source.PlayOneShot(stopedClip);

                    }
                }
            }
    }
	}
}
