// Stand-in for UnityEngine's Collision: what OnCollisionEnter/Exit receive, describing the other side of the
// contact (no contact points or impulses here).
namespace UnityEngine
{
    public class Collision
    {
        public Collider collider { get; }
        public Rigidbody rigidbody { get; }

        internal Collision(Collider other)
        {
            collider = other;
            rigidbody = other.attachedRigidbody;
        }

        /// <summary>The other body's object, or the other collider's when it has no Rigidbody (as in Unity).</summary>
        public GameObject gameObject => rigidbody != null ? rigidbody.gameObject : collider.gameObject;
    }
}
