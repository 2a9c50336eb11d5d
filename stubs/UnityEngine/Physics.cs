// Stand-in for Unity's physics: a plain step in which a non-kinematic Rigidbody moves by its velocity
// under gravity and the forces added to it, and axis-aligned box and sphere trigger colliders send
// OnTriggerEnter / OnTriggerStay / OnTriggerExit to the scripts of both objects. No solid collisions:
// a body at rest (no velocity, no force) lies where it is, as on the pitch, until it is moved.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        internal Vector3 force;
        public Vector3 velocity { get; set; }
        public bool isKinematic { get; set; }

        // A force (unit mass) acts through the next physics step.
        public void AddForce(Vector3 f) { if (!isKinematic) force += f; }
        public void AddRelativeForce(Vector3 f) { AddForce(transform.TransformDirection(f)); }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody
        {
            get { for (var t = transform; t != null; t = t.parent) { var r = t.GetComponent<Rigidbody>(); if (r) return r; } return null; }
        }
        internal virtual (Vector3 min, Vector3 max) Box() { var p = transform.position; return (p, p); }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        internal override (Vector3, Vector3) Box()
        {
            var c = transform.TransformPoint(center);
            var s = Vector3.Scale(size, transform.lossyScale) / 2f;
            s = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
            return (c - s, c + s);
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        internal float WorldRadius { get { var s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); } }
        internal override (Vector3, Vector3) Box()
        {
            var c = transform.TransformPoint(center); var r = new Vector3(WorldRadius, WorldRadius, WorldRadius);
            return (c - r, c + r);
        }
    }


    public static class Physics
    {
        static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static void Reset() { touching.Clear(); }

        static IEnumerable<T> Live<T>() where T : Component
        {
            foreach (var go in Engine.Objects.ToList())
                if (go.activeInHierarchy)
                    foreach (var c in go.components.ToList()) if (c is T t && !c.destroyed) yield return t;
        }

        internal static void Step(float dt)
        {
            var bodies = Live<Rigidbody>().Where(b => !b.isKinematic).ToList();
            float fastest = bodies.Count == 0 ? 0f : bodies.Max(b => b.velocity.magnitude);
            // Unity advances physics in fixed steps of its own, but here each call splits dt into
            // 1 to 50 substeps so that the fastest body moves about 0.1 per substep: at 27 units a
            // second and dt 0.02, 0.54 / 0.1 = 5.4 rounds up to 6 substeps of about 0.0033.
            int steps = Math.Max(1, Math.Min(50, (int)Math.Ceiling(fastest * dt / 0.1f)));
            float h = dt / steps;
            var seen = new HashSet<(Collider, Collider)>();
            for (int s = 0; s < steps; s++)
            {
                foreach (var b in bodies)
                {
                    if (b.destroyed || b.isKinematic) continue;
                    if (b.velocity == Vector3.zero && b.force == Vector3.zero) continue;
                    var a = b.force + gravity;
                    b.velocity += a * h;
                    b.transform.position += b.velocity * h;
                    b.force = Vector3.zero;   // a force added from here on acts in the next step
                }
                Triggers(seen);
            }
            foreach (var pair in touching.Where(p => !seen.Contains(p)).ToList())
            {
                touching.Remove(pair);
                Tell(pair.Item1, pair.Item2, "OnTriggerExit");
            }
        }

        static void Triggers(HashSet<(Collider, Collider)> seen)
        {
            var colliders = Live<Collider>().Where(c => c.enabled).ToList();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject) continue;
                    if (!a.attachedRigidbody && !b.attachedRigidbody) continue;
                    if (a.destroyed || b.destroyed || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) continue;
                    if (!Overlap(a, b)) continue;
                    var pair = a.id < b.id ? (a, b) : (b, a);
                    if (!seen.Add(pair)) continue;
                    Tell(a, b, touching.Add(pair) ? "OnTriggerEnter" : "OnTriggerStay");
                }
        }

        static void Tell(Collider a, Collider b, string message)
        {
            if (a.gameObject && !a.destroyed) Engine.Send(a.gameObject, message, b);
            if (b.gameObject && !b.destroyed) Engine.Send(b.gameObject, message, a);
        }

        static bool Overlap(Collider a, Collider b)
        {
            if (a is SphereCollider sa && b is SphereCollider sb)
                return Vector3.Distance(sa.transform.TransformPoint(sa.center), sb.transform.TransformPoint(sb.center)) <= sa.WorldRadius + sb.WorldRadius;
            // A sphere meeting a box is tested as the cube around the sphere, and boxes stay on
            // the world axes however their transforms turn, so near corners and on turned objects
            // triggers fire where Unity's would not.
            var (amin, amax) = a.Box(); var (bmin, bmax) = b.Box();
            return amin.x <= bmax.x && amax.x >= bmin.x && amin.y <= bmax.y && amax.y >= bmin.y && amin.z <= bmax.z && amax.z >= bmin.z;
        }
    }
}
