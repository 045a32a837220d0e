using UnityEngine;

/// <summary>
/// A bridge platform that breaks when the player lands on it: it falls (its Rigidbody, if any,
/// stops being kinematic) and tells its BridgeController, which numbers it (numChild).
/// </summary>
public class PlatformBreakableEvtalin : MonoBehaviour
{
    public bool isBreak;
    public int numChild;
    public bool continuousLeft = true;
    public bool continuousRight = true;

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
