// Stand-in for UnityEngine's BoxCollider: a box by center and size in the object's space (see Collider).
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        internal override Vector3 BoxCenter => center;
        internal override Vector3 BoxSize => size;
    }
}
