/*
 * Stops any rigidbody that starts or stops touching this collider: it zeroes the body's linear and
 * angular velocity and puts it to sleep. Colliders without a rigidbody are ignored.
 */
using UnityEngine;

public class RigidbodySleep : MonoBehaviour
{
    void OnCollisionEnter(Collision c)
    {
        var rig = c.rigidbody;
        if (!rig)
            return;

        rig.velocity = Vector3.zero;
        rig.angularVelocity = Vector3.zero;
        rig.Sleep();
    }


    void OnCollisionExit(Collision c)
    {
        var rig = c.rigidbody;
        if (!rig)
            return;

        rig.velocity = Vector3.zero;
        rig.angularVelocity = Vector3.zero;
        rig.Sleep();
    }

}
