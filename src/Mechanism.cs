using UnityEngine;

/// <summary>
/// Something the player pushes and pulls: PushPull sets isGrabbed and moves it with the character.
/// Released, it waits returnDelay seconds (delayed), then goes back to its rest position at
/// returnSpeed units per second. pause is set while it is grabbed but did not move since the last
/// physics step.
/// </summary>
public class Mechanism : MonoBehaviour
{
    public bool isGrabbed;
    public bool pause;
    public bool delayed;
    public float returnSpeed = 1.0f;
    public float returnDelay = 1.0f;

    private Vector3 restPosition;
    private Vector3 lastPosition;
    private bool wasGrabbed;

    void Awake()
    {
        restPosition = transform.position;
        lastPosition = restPosition;
    }

    /// <summary>
    /// Runs with the physics steps, where PushPull moves it.
    /// </summary>
    void FixedUpdate()
    {
        if (isGrabbed)
        {
            if (!wasGrabbed)
            {
                CancelInvoke();
                delayed = false;
            }
            pause = transform.position == lastPosition;
        }
        else
        {
            pause = false;
            if (wasGrabbed)
            {
                delayed = true;
                Invoke("EndDelay", returnDelay);
            }
            else if (!delayed)
            {
                transform.position = Vector3.MoveTowards(transform.position, restPosition, returnSpeed * Time.fixedDeltaTime);
            }
        }

        wasGrabbed = isGrabbed;
        lastPosition = transform.position;
    }

    void EndDelay()
    {
        delayed = false;
    }
}
