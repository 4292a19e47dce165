// Engine stand-in: plain physics. Axis-aligned boxes raise trigger and collision messages each fixed
// step; a free body with gravity falls to the ground (y = 0). No real physics engine.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Stands in for Unity's collider, rigidbody and physics types with box overlap tests run in
    /// Physics.Step. Bodies only fall under gravity and stop at y = 0, where Unity simulates full
    /// dynamics and has no built-in ground. Pairs that begin to overlap get Enter messages, and
    /// only trigger pairs get Exit messages; unlike Unity, there are no Stay messages and no
    /// OnCollisionExit.
    /// </summary>
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        public Rigidbody attachedRigidbody
        {
            get { return GetComponentInParent<Rigidbody>(); }
        }

        internal virtual Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        internal override Bounds bounds
        {
            // Unlike Unity's BoxCollider, the box ignores the transform's rotation and scale, so
            // it stays axis-aligned with exactly the given size.
            get { return new Bounds(transform.position + center, size); }
        }
    }

    internal struct Bounds
    {
        public Vector3 min, max;

        public Bounds(Vector3 center, Vector3 size)
        {
            min = center - size / 2f;
            max = center + size / 2f;
        }

        public bool Contains(Vector3 point)
        {
            return Intersects(new Bounds(point, Vector3.zero));
        }

        public bool Intersects(Bounds other)
        {
            return min.x <= other.max.x && max.x >= other.min.x
                && min.y <= other.max.y && max.y >= other.min.y
                && min.z <= other.max.z && max.z >= other.min.z;
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public Vector3 velocity { get; set; }

        public Vector3 position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        public void MovePosition(Vector3 target)
        {
            // Moves the body at once, whereas Unity's MovePosition takes effect in the next
            // physics step.
            transform.position = target;
        }
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject { get; internal set; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
        public float distance { get; internal set; }
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

        private static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
        private static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true)
        {
            if (ignore)
            {
                ignored.Add((collider1, collider2));
                ignored.Add((collider2, collider1));
            }
            else
            {
                ignored.Remove((collider1, collider2));
                ignored.Remove((collider2, collider1));
            }
        }

        internal static void Clear()
        {
            ignored.Clear();
            touching.Clear();
        }

        static Collider[] Live()
        {
            return Engine.objects.Where(go => go.activeInHierarchy)
                .SelectMany(go => go.GetComponents<Collider>()).Where(c => c.enabled).ToArray();
        }

        /// <summary>
        /// Moves falling bodies, then sends Enter for pairs that began to overlap and Exit for trigger
        /// pairs that stopped. A pair needs a rigidbody on one side, and two parts of one body never meet.
        /// </summary>
        internal static void Step()
        {
            foreach (Rigidbody body in Engine.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<Rigidbody>()).ToArray())
            {
                // Only gravity moves a body here. A body that is kinematic, has gravity off, or is
                // at or below y = 0 keeps its position even with a velocity set, unlike Unity,
                // which moves any non-kinematic body by its velocity.
                if (body.isKinematic || !body.useGravity || body.position.y <= 0f)
                    continue;
                body.velocity += gravity * Time.fixedDeltaTime;
                Vector3 next = body.position + body.velocity * Time.fixedDeltaTime;
                if (next.y <= 0f)
                {
                    next.y = 0f;
                    body.velocity = Vector3.zero;
                }
                body.position = next;
            }

            Collider[] live = Live();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < live.Length; i++)
            {
                for (int j = i + 1; j < live.Length; j++)
                {
                    Collider a = live[i], b = live[j];
                    Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if (ra == null && rb == null || ra != null && ra == rb || a.gameObject == b.gameObject)
                        continue;
                    if (ignored.Contains((a, b)) || !a.bounds.Intersects(b.bounds))
                        continue;
                    now.Add((a, b));
                }
            }

            foreach ((Collider a, Collider b) in touching.ToArray())
            {
                if (now.Contains((a, b)))
                    continue;
                touching.Remove((a, b));
                if (live.Contains(a) && live.Contains(b) && (a.isTrigger || b.isTrigger))
                {
                    Send(a, "OnTriggerExit", b);
                    Send(b, "OnTriggerExit", a);
                }
            }
            foreach ((Collider a, Collider b) in now)
            {
                if (!touching.Add((a, b)))
                    continue;
                if (a.isTrigger || b.isTrigger)
                {
                    Send(a, "OnTriggerEnter", b);
                    Send(b, "OnTriggerEnter", a);
                }
                else
                {
                    Send(a, "OnCollisionEnter", new Collision { collider = b, gameObject = b.attachedRigidbody != null ? b.attachedRigidbody.gameObject : b.gameObject });
                    Send(b, "OnCollisionEnter", new Collision { collider = a, gameObject = a.attachedRigidbody != null ? a.attachedRigidbody.gameObject : a.gameObject });
                }
            }
        }

        /// <summary>
        /// The message goes to the collider's object and, when it differs, to its body's object.
        /// </summary>
        static void Send(Collider to, string message, object other)
        {
            if (to.destroyed)
                return;
            to.gameObject.SendMessage(message, other, SendMessageOptions.DontRequireReceiver);
            Rigidbody body = to.attachedRigidbody;
            if (body != null && body.gameObject != to.gameObject)
                body.gameObject.SendMessage(message, other, SendMessageOptions.DontRequireReceiver);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
        {
            hitInfo = default(RaycastHit);
            bool hit = false;
            foreach (Collider c in Live())
            {
                // A ray that starts inside a box does not hit it.
                if (!c.bounds.Contains(ray.origin) && Slab(ray, c.bounds, out float distance, out Vector3 normal) && distance <= maxDistance && (!hit || distance < hitInfo.distance))
                {
                    hit = true;
                    hitInfo = new RaycastHit { point = ray.GetPoint(distance), normal = normal, distance = distance, collider = c };
                }
            }
            return hit;
        }

        static bool Slab(Ray ray, Bounds box, out float near, out Vector3 normal)
        {
            near = 0f;
            float far = float.PositiveInfinity;
            normal = Vector3.zero;
            for (int axis = 0; axis < 3; axis++)
            {
                float o = Axis(ray.origin, axis), d = Axis(ray.direction, axis);
                float lo = Axis(box.min, axis), hi = Axis(box.max, axis);
                if (Mathf.Abs(d) < 1e-6f)
                {
                    if (o < lo || o > hi)
                        return false;
                    continue;
                }
                float t1 = (lo - o) / d, t2 = (hi - o) / d;
                float sign = -1f;
                if (t1 > t2)
                {
                    float swap = t1;
                    t1 = t2;
                    t2 = swap;
                    sign = 1f;
                }
                if (t1 > near)
                {
                    near = t1;
                    normal = new Vector3(axis == 0 ? sign : 0f, axis == 1 ? sign : 0f, axis == 2 ? sign : 0f);
                }
                far = Mathf.Min(far, t2);
                if (near > far)
                    return false;
            }
            return true;
        }

        static float Axis(Vector3 v, int axis)
        {
            return axis == 0 ? v.x : axis == 1 ? v.y : v.z;
        }
    }
}
