// Stand-in for UnityEngine's Rigidbody: in Unity a body the physics engine moves. Here, each fixed step,
// Physics.Simulate moves a non-kinematic, awake body by its velocity (after gravity when useGravity) and turns it
// by its angular velocity; a body that would sink into the top of a non-trigger collider below it lands there:
// it rests on the top and its vertical velocity becomes 0. There is no other collision response.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public bool useGravity = true;
        public float mass = 1f;
        public Vector3 angularVelocity;

        Vector3 vel;
        [NonSerialized] bool sleeping, resting;

        public Vector3 velocity
        {
            get { return vel; }
            set { vel = value; if (value != Vector3.zero) sleeping = false; }
        }

        /// <summary>The torque is in the body's own space; the inertia is taken as the mass.</summary>
        public void AddRelativeTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            // Unity's default maxAngularVelocity is 7 radians per second.
            angularVelocity = Vector3.ClampMagnitude(angularVelocity + Change(transform.rotation * torque), 7f);
            sleeping = false;
        }

        Vector3 Change(Vector3 f)
        {
            return f * (Time.fixedDeltaTime / mass);
        }

        /// <summary>The body stays still until its velocity is set or a force is added.</summary>
        public void Sleep()
        {
            sleeping = true;
            vel = Vector3.zero;
            angularVelocity = Vector3.zero;
        }

        public bool IsSleeping()
        {
            return sleeping || (resting && vel == Vector3.zero && angularVelocity == Vector3.zero);
        }

        /// <summary>One fixed step; colliders are the enabled colliders on active objects.</summary>
        internal void Step(float dt, List<Collider> colliders)
        {
            resting = false;
            if (isKinematic || sleeping) return;
            if (useGravity) vel += Physics.gravity * dt;
            if (angularVelocity != Vector3.zero)
                transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * Mathf.Rad2Deg * dt, angularVelocity) * transform.rotation;
            Vector3 move = vel * dt;
            if (move.y < 0f && Box(colliders, out Vector3 lo, out Vector3 hi))
            {
                // The highest top, among the colliders under the body's moved box, that the body's bottom would pass.
                float top = float.NegativeInfinity;
                foreach (Collider c in colliders)
                {
                    if (c.isTrigger || c.attachedRigidbody == this) continue;
                    Bounds b = c.bounds;
                    Vector3 bl = b.min, bh = b.max;
                    if (bh.y <= lo.y + Physics.Skin && bh.y > lo.y + move.y && bh.y > top
                        && lo.x + move.x < bh.x && hi.x + move.x > bl.x && lo.z + move.z < bh.z && hi.z + move.z > bl.z)
                        top = bh.y;
                }
                if (top > float.NegativeInfinity)
                {
                    move.y = top - lo.y;
                    vel.y = 0f;
                    resting = true;
                }
            }
            transform.position += move;
        }

        /// <summary>The box around the body's own non-trigger colliders.</summary>
        bool Box(List<Collider> colliders, out Vector3 lo, out Vector3 hi)
        {
            lo = hi = Vector3.zero;
            bool any = false;
            foreach (Collider c in colliders)
            {
                if (c.isTrigger || c.attachedRigidbody != this) continue;
                Vector3 bl = c.bounds.min, bh = c.bounds.max;
                if (any)
                {
                    bl = new Vector3(Mathf.Min(bl.x, lo.x), Mathf.Min(bl.y, lo.y), Mathf.Min(bl.z, lo.z));
                    bh = new Vector3(Mathf.Max(bh.x, hi.x), Mathf.Max(bh.y, hi.y), Mathf.Max(bh.z, hi.z));
                }
                lo = bl;
                hi = bh;
                any = true;
            }
            return any;
        }
    }
}
