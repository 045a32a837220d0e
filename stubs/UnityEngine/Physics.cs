// Stand-in for UnityEngine's Physics: in Unity the physics engine. Here, once per fixed step (after FixedUpdate),
// Simulate moves the rigidbodies (see Rigidbody) and then tests the enabled colliders of active objects, as
// world-space boxes, for overlap. A pair needs a Rigidbody (or a CharacterController) on at least one side, as in
// Unity, and colliders of one body never pair. A pair that begins or ends overlapping sends OnTriggerEnter/Exit
// (the other Collider) when one side is a trigger, else OnCollisionEnter/Exit (a Collision), to both objects and
// to a collider's Rigidbody object when that is a parent. A pair that ends because a collider was destroyed,
// disabled or deactivated is dropped without a message.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Physics
    {
        /// <summary>Touching boxes, within this distance, count as overlapping.</summary>
        internal const float Skin = 0.001f;

        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static Physics()
        {
            StandIn.Resetting += () =>
            {
                touching.Clear();
                gravity = new Vector3(0f, -9.81f, 0f);
            };
        }

        internal static void Simulate(float dt)
        {
            var colliders = new List<Collider>();
            var bodies = new List<Rigidbody>();
            foreach (GameObject go in StandIn.Objects)
            {
                if (!go.activeInHierarchy) continue;
                colliders.AddRange(go.GetComponents<Collider>().Where(c => c.enabled));
                bodies.AddRange(go.GetComponents<Rigidbody>());
            }
            foreach (Rigidbody body in bodies) body.Step(dt, colliders);
            foreach (Collider c in colliders) (c as CharacterController)?.Measure(dt);

            Bounds[] boxes = colliders.Select(c => c.bounds).ToArray();
            Rigidbody[] owners = colliders.Select(c => c.attachedRigidbody).ToArray();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    bool moving = owners[i] != null || owners[j] != null || a is CharacterController || b is CharacterController;
                    if (!moving || a.gameObject == b.gameObject || (owners[i] != null && owners[i] == owners[j])) continue;
                    Vector3 d = boxes[i].center - boxes[j].center, e = boxes[i].extents + boxes[j].extents;
                    if (Mathf.Abs(d.x) > e.x + Skin || Mathf.Abs(d.y) > e.y + Skin || Mathf.Abs(d.z) > e.z + Skin) continue;
                    now.Add(touching.Contains((b, a)) ? (b, a) : (a, b));
                }
            }

            HashSet<(Collider, Collider)> was = touching;
            touching = now;
            foreach (var (a, b) in now.Where(p => !was.Contains(p)).ToList()) Send(a, b, "Enter");
            foreach (var (a, b) in was.Where(p => !now.Contains(p)).ToList()) Send(a, b, "Exit");
        }

        static bool Live(Collider c)
        {
            return Object.IsAlive(c) && c.enabled && c.gameObject.activeInHierarchy;
        }

        static void Send(Collider a, Collider b, string phase)
        {
            if (!Live(a) || !Live(b)) return;
            bool trigger = a.isTrigger || b.isTrigger;
            Tell(a, b, trigger, phase);
            Tell(b, a, trigger, phase);
        }

        static void Tell(Collider self, Collider other, bool trigger, string phase)
        {
            if (!Live(self)) return;
            string message = (trigger ? "OnTrigger" : "OnCollision") + phase;
            object arg = trigger ? other : new Collision(other);
            GameObject go = self.gameObject;
            go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
            Rigidbody body = self.attachedRigidbody;
            if (body != null && body.gameObject != go) body.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
        }
    }
}
