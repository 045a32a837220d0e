// Stand-in for UnityEngine's Collider: in Unity the physics engine's shape on an object. Here every collider is
// a world-space axis-aligned box (its center and size scaled by the object's lossyScale; rotation moves the
// center but does not turn the box) that Physics.Simulate tests for overlaps each fixed step.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        /// <summary>The box in the object's own space: a unit cube unless a subclass says otherwise.</summary>
        internal virtual Vector3 BoxCenter => Vector3.zero;
        internal virtual Vector3 BoxSize => Vector3.one;

        /// <summary>The world-space box.</summary>
        public Bounds bounds
        {
            get
            {
                Vector3 s = Vector3.Scale(BoxSize, transform.lossyScale);
                return new Bounds(transform.TransformPoint(BoxCenter), new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)));
            }
        }

        /// <summary>The Rigidbody on this object or the nearest parent, as in Unity.</summary>
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
    }
}
