// Stand-in of the Unity engine, not Unity's code: colliders are axis-aligned boxes of their
// object's position and scale, rays hit the nearest one, and gravity pulls free bodies down.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
        internal float fallSpeed;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        internal virtual Vector3 extent => transform.localScale;
        internal bool live => enabled && gameObject.activeInHierarchy;

        internal bool Overlaps(Collider other, Vector3 shift)
        {
            var (min, max) = Bounds(shift);
            var (otherMin, otherMax) = other.Bounds(Vector3.zero);
            for (int i = 0; i < 3; i++)
                if (min[i] >= otherMax[i] || otherMin[i] >= max[i]) return false;
            return true;
        }

        internal (Vector3 min, Vector3 max) Bounds(Vector3 shift)
        {
            var center = transform.position + shift;
            var half = extent * 0.5f;
            return (center - half, center + half);
        }
    }

    public class BoxCollider : Collider
    {
        /// <summary>The box's size as a share of its object's scale.</summary>
        public Vector3 size = Vector3.one;
        internal override Vector3 extent => Vector3.Scale(transform.localScale, size);
    }

    public class CapsuleCollider : Collider { }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Rigidbody rigidbody => collider.GetComponent<Rigidbody>();
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        const float gravity = 9.81f;

        internal static List<Collider> Colliders() =>
            Engine.objects.SelectMany(o => o.components.OfType<Collider>()).Where(c => c.live).ToList();

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, float.PositiveInfinity);

        /// <summary>A collider the ray starts inside is not hit.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit { distance = maxDistance };
            foreach (var collider in Colliders())
            {
                var (min, max) = collider.Bounds(Vector3.zero);
                float near = 0, far = float.PositiveInfinity;
                bool inside = true;
                for (int i = 0; i < 3; i++)
                {
                    float origin = ray.origin[i], direction = ray.direction[i];
                    inside &= origin > min[i] && origin < max[i];
                    if (direction == 0)
                    {
                        if (origin < min[i] || origin > max[i]) far = -1;
                        continue;
                    }
                    float t1 = (min[i] - origin) / direction, t2 = (max[i] - origin) / direction;
                    near = System.Math.Max(near, System.Math.Min(t1, t2));
                    far = System.Math.Min(far, System.Math.Max(t1, t2));
                }
                if (!inside && near <= far && near <= hitInfo.distance)
                    hitInfo = new RaycastHit { collider = collider, distance = near };
            }
            return hitInfo.collider != null;
        }

        /// <summary>Gravity, then the trigger messages of overlaps that began or ended.</summary>
        internal static HashSet<(Collider, Collider)> Step(HashSet<(Collider, Collider)> touching)
        {
            var colliders = Colliders();
            foreach (var body in Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null))
            {
                // Any value other than None holds the body still in this stub, while in Unity only
                // the position constraints keep a body from falling.
                if (body.constraints != RigidbodyConstraints.None)
                {
                    body.fallSpeed = 0;
                    continue;
                }
                body.fallSpeed += gravity * Time.deltaTime;
                var drop = new Vector3(0, -body.fallSpeed * Time.deltaTime, 0);
                var own = colliders.Where(c => c.gameObject == body.gameObject && !c.isTrigger);
                if (own.Any(c => colliders.Any(other => other.gameObject != body.gameObject && !other.isTrigger && c.Overlaps(other, drop))))
                    body.fallSpeed = 0;
                else
                    body.transform.position += drop;
            }

            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // A trigger pair needs no Rigidbody in this stub, while Unity sends trigger
                    // messages only when at least one of the two objects has a Rigidbody.
                    if (a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger) && a.Overlaps(b, Vector3.zero))
                        now.Add((a, b));
                }
            foreach (var (a, b) in now.Where(p => !touching.Contains(p)))
            {
                Engine.Send(a.gameObject, "OnTriggerEnter", b);
                Engine.Send(b.gameObject, "OnTriggerEnter", a);
            }
            foreach (var (a, b) in touching.Where(p => !now.Contains(p)))
            {
                Engine.Send(a.gameObject, "OnTriggerExit", b);
                Engine.Send(b.gameObject, "OnTriggerExit", a);
            }
            return now;
        }
    }
}
