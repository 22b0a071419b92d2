// Plain stand-in for part of Unity's engine: rigid bodies, axis-aligned boxes, triggers and rays.
// There is no gravity and no rotation of boxes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
        internal Vector3 force;
        internal Vector3? target;

        public Vector3 position
        {
            get => transform.position;
            set => transform.position = value;
        }

        /// <summary>
        /// Unity's default force mode with a mass of 1: the force is applied over the next step.
        /// </summary>
        public void AddForce(Vector3 force)
        {
            this.force += force;
        }

        public void MovePosition(Vector3 position)
        {
            target = position;
        }
    }

    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal abstract Vector3 min { get; }
        internal abstract Vector3 max { get; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal override Vector3 min => transform.position + center - size / 2;
        internal override Vector3 max => transform.position + center + size / 2;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public struct LayerMask
    {
        private static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null, "Glass" };
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };

        public static int NameToLayer(string layerName)
        {
            return Array.IndexOf(names, layerName);
        }
    }

    public static class Physics
    {
        private const float StepTime = 0.02f;
        private const float Slack = 1e-4f;
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
        {
            // Unity's default mask leaves out the Ignore Raycast layer.
            return Raycast(origin, direction, out _, maxDistance, ~(1 << 2));
        }

        /// <summary>
        /// The nearest box within reach on the mask's layers, triggers included; a box that holds
        /// the origin is left out.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            foreach (Collider c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0 || Holds(c, origin)) continue;
                float? distance = Cast(origin, d, c.min, c.max);
                if (distance <= maxDistance && (hitInfo.collider is null || distance < hitInfo.distance))
                {
                    hitInfo = new RaycastHit { collider = c, distance = distance.Value };
                }
            }
            return hitInfo.collider is not null;
        }

        /// <summary>
        /// One physics step: moves, then trigger messages for the pairs that began or stopped
        /// overlapping.
        /// </summary>
        internal static void Step()
        {
            foreach (Rigidbody rb in Host.Components<Rigidbody>().ToList())
            {
                if (rb.target is Vector3 target) rb.position = target;
                rb.target = null;
                if (!rb.isKinematic)
                {
                    rb.velocity += rb.force * StepTime;
                    Move(rb, rb.velocity * StepTime);
                }
                rb.force = Vector3.zero;
            }

            List<Collider> all = Colliders().ToList();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
            {
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    if (a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger)
                        && (a.GetComponent<Rigidbody>() != null || b.GetComponent<Rigidbody>() != null)
                        && Overlap(a, b, -1))
                    {
                        now.Add(a.id < b.id ? (a, b) : (b, a));
                    }
                }
            }

            HashSet<(Collider, Collider)> before = touching; 
            touching = now;
            foreach ((Collider a, Collider b) in now.Where(p => !before.Contains(p)).ToList())
            {
                Tell(a, "OnTriggerEnter", b);
                Tell(b, "OnTriggerEnter", a);
            }
            // As in Unity, a collider deactivated or destroyed leaves with no exit message.
            foreach ((Collider a, Collider b) in before.Where(p => !now.Contains(p) && Live(p.Item1) && Live(p.Item2)).ToList())
            {
                Tell(a, "OnTriggerExit", b);
                Tell(b, "OnTriggerExit", a);
            }
        }

        private static IEnumerable<Collider> Colliders()
        {
            return Host.Components<Collider>().Where(c => c.enabled);
        }

        private static bool Live(Collider c)
        {
            return c != null && c.enabled && c.gameObject.activeInHierarchy;
        }

        private static void Tell(Collider to, string message, Collider other)
        {
            if (Live(to)) Host.SendToObject(to.gameObject, message, other);
        }

        /// <summary>
        /// A body with a solid box moves along each axis only up to the first solid box in its way.
        /// </summary>
        private static void Move(Rigidbody rb, Vector3 delta)
        {
            Collider self = rb.gameObject.components.OfType<Collider>().FirstOrDefault(c => c.enabled && !c.isTrigger);
            List<Collider> solids = Colliders().Where(c => !c.isTrigger && c.gameObject != rb.gameObject).ToList();
            for (int axis = 0; axis < 3; axis++)
            {
                float d = delta[axis];
                foreach (Collider other in solids)
                {
                    if (self is null || !Overlap(self, other, axis)) continue;
                    if (d > 0 && other.min[axis] >= self.max[axis] - Slack) d = Math.Min(d, Math.Max(0, other.min[axis] - self.max[axis]));
                    if (d < 0 && other.max[axis] <= self.min[axis] + Slack) d = Math.Max(d, Math.Min(0, other.max[axis] - self.min[axis]));
                }
                Vector3 p = rb.position;
                p[axis] += d;
                rb.position = p;
            }
        }

        /// <summary>
        /// Whether two boxes overlap on every axis but the one skipped.
        /// </summary>
        private static bool Overlap(Collider a, Collider b, int skip)
        {
            for (int i = 0; i < 3; i++)
            {
                if (i != skip && (a.min[i] >= b.max[i] - Slack || b.min[i] >= a.max[i] - Slack)) return false;
            }
            return true;
        }

        private static bool Holds(Collider c, Vector3 point)
        {
            for (int i = 0; i < 3; i++)
            {
                if (point[i] < c.min[i] || point[i] > c.max[i]) return false;
            }
            return true;
        }

        private static float? Cast(Vector3 origin, Vector3 d, Vector3 min, Vector3 max)
        {
            float near = 0, far = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                if (d[i] == 0)
                {
                    if (origin[i] < min[i] || origin[i] > max[i]) return null;
                    continue;
                }
                float a = (min[i] - origin[i]) / d[i], b = (max[i] - origin[i]) / d[i];
                near = Math.Max(near, Math.Min(a, b));
                far = Math.Min(far, Math.Max(a, b));
            }
            return near <= far ? near : null;
        }
    }
}
