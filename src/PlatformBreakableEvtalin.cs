using UnityEngine;

/// <summary>
/// A bridge platform that breaks when the player lands on it: it falls (its Rigidbody, if any,
/// stops being kinematic) and tells its BridgeController, which numbers it (numChild). A respawn
/// puts it back whole.
/// </summary>
public class PlatformBreakableEvtalin : MonoBehaviour, IRespawn
{
    public bool isBreak;
    public int numChild;
    public bool continuousLeft = true;
    public bool continuousRight = true;
    private Vector3 start;

    void Start()
    {
        start = transform.position;
        Respawn.AddToRespawnList(this);
    }

    public void ReInit()
    {
        isBreak = false;
        continuousLeft = continuousRight = true;
        transform.position = start;
        Rigidbody body = GetComponent<Rigidbody>();
        if (body)
        {
            body.isKinematic = true;
            body.velocity = Vector3.zero;
        }
    }

    void OnCollisionEnter(Collision c)
    {
        if (isBreak || c.gameObject.layer != Layers.PLAYER)
            return;

        isBreak = true;

        Rigidbody body = GetComponent<Rigidbody>();
        if (body)
        {
            body.isKinematic = false;
        }

        GetComponentInParent<BridgeController>().checkPlatformContinuity(this);
    }
}
