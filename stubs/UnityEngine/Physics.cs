// Plain stand-in for the Unity engine's physics: colliders are axis-aligned boxes, no physics engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>An axis-aligned box around center, scaled by the object's scale.</summary>
    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;

        internal abstract Vector3 half { get; }

        internal Rigidbody body => GetComponent<Rigidbody>();

        internal bool live => enabled && gameObject.live && gameObject.activeInHierarchy;

        internal void Bounds(out Vector3 min, out Vector3 max)
        {
            var c = transform.TransformPoint(center);
            var s = transform.lossyScale;
            var h = new Vector3(half.x * Math.Abs(s.x), half.y * Math.Abs(s.y), half.z * Math.Abs(s.z));
            min = c - h;
            max = c + h;
        }

        /// <summary>How far the boxes overlap on each axis (negative: apart by that much).</summary>
        internal Vector3 Overlap(Collider other)
        {
            Bounds(out var amin, out var amax);
            other.Bounds(out var bmin, out var bmax);
            var o = new Vector3();
            for (int i = 0; i < 3; i++) o[i] = Math.Min(amax[i], bmax[i]) - Math.Max(amin[i], bmin[i]);
            return o;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
        internal override Vector3 half => size * 0.5f;
    }

    /// <summary>Upright, along y.</summary>
    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f;
        public float height = 2;
        internal override Vector3 half => new Vector3(radius, Math.Max(height / 2, radius), radius);
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override Vector3 half => new Vector3(radius, radius, radius);
    }

    /// <summary>Moved each physics step by its velocity, with gravity when useGravity.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            float m = direction.magnitude;
            this.direction = m > 0 ? direction * (1 / m) : direction;
        }
    }

    public struct RaycastHit
    {
        public float distance;
        public Collider collider;
        public Vector3 normal;
    }

    /// <summary>
    /// Unity's Collision also reports the other gameObject, the contact points and the relative
    /// velocity. This stub fills in only collider.
    /// </summary>
    public class Collision
    {
        /// <summary>The other object's collider.</summary>
        public Collider collider;
    }

    /// <summary>Queries do not hit triggers.</summary>
    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) =>
            Raycast(new Ray(origin, direction), out hitInfo);

        /// <summary>The nearest collider in front; one that holds the origin is not hit.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            if (ray.direction.magnitude == 0) return false;
            foreach (var c in Engine.Colliders())
            {
                // Unity's default queries do hit triggers. This skip, and the one in
                // OverlapSphere, make every query here pass triggers by.
                if (c.isTrigger) continue;
                c.Bounds(out var min, out var max);
                float near = float.NegativeInfinity, far = float.PositiveInfinity;
                var normal = new Vector3();
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    float o = ray.origin[i], d = ray.direction[i];
                    if (d == 0)
                    {
                        if (o < min[i] || o > max[i]) far = float.NegativeInfinity;
                        continue;
                    }
                    float t1 = ((d > 0 ? min[i] : max[i]) - o) / d, t2 = ((d > 0 ? max[i] : min[i]) - o) / d;
                    if (t1 > near) { near = t1; normal = new Vector3(); normal[i] = -Math.Sign(d); }
                    far = Math.Min(far, t2);
                }
                if (near > far || near <= 0) continue;
                if (hitInfo.collider == null || near < hitInfo.distance)
                    hitInfo = new RaycastHit { distance = near, collider = c, normal = normal };
            }
            return hitInfo.collider != null;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            var found = new List<Collider>();
            foreach (var c in Engine.Colliders())
            {
                if (c.isTrigger) continue;
                c.Bounds(out var min, out var max);
                float d = 0;
                for (int i = 0; i < 3; i++)
                {
                    float e = Math.Max(min[i] - position[i], Math.Max(0, position[i] - max[i]));
                    d += e * e;
                }
                if (d <= radius * radius) found.Add(c);
            }
            return found.ToArray();
        }

        static readonly float touching = 1e-3f, friction = 0.6f;
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        /// <summary>
        /// One step: rigidbodies move and are pushed out of colliders that have no rigidbody, then
        /// pairs that touch, at least one with a rigidbody, get their messages.
        /// </summary>
        internal static void Step(float dt)
        {
            var colliders = Engine.Colliders();
            foreach (var body in Engine.Components<Rigidbody>())
            {
                if (body.useGravity) body.velocity += gravity * dt;
                body.transform.position += body.velocity * dt;
                // Bodies are pushed only out of colliders without a Rigidbody, so two rigidbodies
                // pass through each other. Unity would resolve that overlap.
                foreach (var own in body.GetComponents<Collider>())
                    if (own.live && !own.isTrigger)
                        foreach (var wall in colliders)
                            if (!wall.isTrigger && wall.body == null) PushOut(body, own, wall, dt);
            }
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject || a.body == null && b.body == null) continue;
                    var o = a.Overlap(b);
                    if (o.x < -touching || o.y < -touching || o.z < -touching) continue;
                    now.Add((a, b));
                    bool first = !contacts.Contains((a, b));
                    // OnTriggerExit, OnCollisionStay and OnCollisionExit are never sent here,
                    // though Unity sends them.
                    if (a.isTrigger || b.isTrigger)
                    {
                        if (first) Both(a, b, "OnTriggerEnter", b, a);
                        Both(a, b, "OnTriggerStay", b, a);
                    }
                    else if (first) Both(a, b, "OnCollisionEnter", new Collision { collider = b }, new Collision { collider = a });
                }
            contacts = now;
        }

        internal static void Forget() => contacts.Clear();

        /// <summary>Each object gets the message with what it is told of the other.</summary>
        static void Both(Collider a, Collider b, string message, object toA, object toB)
        {
            Engine.SendAll(a.gameObject, message, toA);
            Engine.SendAll(b.gameObject, message, toB);
        }

        /// <summary>Out along the axis, x or y, of least overlap; velocity into the wall is lost.</summary>
        static void PushOut(Rigidbody body, Collider own, Collider wall, float dt)
        {
            var o = own.Overlap(wall);
            if (o.x <= 0 || o.y <= 0 || o.z <= 0) return;
            int axis = o.x < o.y ? 0 : 1;
            own.Bounds(out var amin, out var amax);
            wall.Bounds(out var bmin, out var bmax);
            float dir = amin[axis] + amax[axis] < bmin[axis] + bmax[axis] ? -1 : 1;
            var p = body.transform.position;
            p[axis] += dir * o[axis];
            body.transform.position = p;
            var v = body.velocity;
            if (v[axis] * dir < 0) v[axis] = 0;
            // Resting on the wall, sliding slows by friction.
            if (axis == 1 && dir > 0) v.x = Math.Sign(v.x) * Math.Max(0, Math.Abs(v.x) - friction * -gravity.y * dt);
            body.velocity = v;
        }
    }
}
