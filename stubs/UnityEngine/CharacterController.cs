// Stand-in for UnityEngine's CharacterController: in Unity a capsule collider moved by Move. Here a collider (a
// unit box, see Collider) whose velocity is the speed its object moved at over the last fixed step, measured by
// Physics.Simulate.
using System;

namespace UnityEngine
{
    public class CharacterController : Collider
    {
        public Vector3 velocity { get; private set; }

        [NonSerialized] bool measured;
        [NonSerialized] Vector3 last;

        internal void Measure(float dt)
        {
            Vector3 p = transform.position;
            velocity = measured ? (p - last) / dt : Vector3.zero;
            last = p;
            measured = true;
        }
    }
}
