// Stand-in for the Unity engine: colliders and the physics queries. No simulation runs (nothing moves,
// no contact messages are sent); the queries test rays and spheres against the colliders of active objects.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        // The world box around the collider.
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

        // Distance along the ray (direction of length 1) to where a sphere of the given radius moving along it first
        // touches the collider; 0 when it already does.
        internal virtual bool Cast(Vector3 origin, Vector3 direction, float radius, out float distance)
        {
            return Physics.CastBox(bounds.center, bounds.extents, origin, direction, radius, out distance);
        }

        internal virtual Vector3 ClosestPoint(Vector3 position) { return bounds.ClosestPoint(position); }

        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            return Physics.Hit(this, ray, 0f, maxDistance, out hitInfo);
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        public override Bounds bounds
        {
            get
            {
                Vector3 e = size * 0.5f;
                Bounds world = new Bounds(transform.TransformPoint(center), Vector3.zero);
                for (int i = 0; i < 8; i++)
                    world.Encapsulate(transform.TransformPoint(center + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z)));
                return world;
            }
        }

        // Tested in the box's own space, where it is axis-aligned; distances along an affine map stay the same.
        internal override bool Cast(Vector3 origin, Vector3 direction, float radius, out float distance)
        {
            Vector3 scale = transform.lossyScale;
            float localRadius = radius / Mathf.Max(Mathf.Abs(scale.x), Mathf.Max(Mathf.Abs(scale.y), Mathf.Abs(scale.z)));
            return Physics.CastBox(center, size * 0.5f, transform.InverseTransformPoint(origin), transform.InverseTransformVector(direction), localRadius, out distance);
        }

        internal override Vector3 ClosestPoint(Vector3 position)
        {
            Vector3 local = transform.InverseTransformPoint(position), e = size * 0.5f;
            return transform.TransformPoint(Vector3.Max(center - e, Vector3.Min(center + e, local)));
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;

        private float worldRadius
        {
            get { Vector3 s = transform.lossyScale; return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z))); }
        }

        public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Vector3.one * worldRadius * 2f); } }

        internal override bool Cast(Vector3 origin, Vector3 direction, float radius, out float distance)
        {
            Vector3 toCenter = transform.TransformPoint(center) - origin;
            float r = worldRadius + radius;
            distance = 0f;
            if (toCenter.sqrMagnitude <= r * r)
                return true;
            float along = Vector3.Dot(toCenter, direction);
            float d2 = toCenter.sqrMagnitude - along * along;
            if (along < 0f || d2 > r * r)
                return false;
            distance = along - Mathf.Sqrt(r * r - d2);
            return true;
        }

        internal override Vector3 ClosestPoint(Vector3 position)
        {
            Vector3 c = transform.TransformPoint(center), d = position - c;
            return d.magnitude <= worldRadius ? position : c + d.normalized * worldRadius;
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class Collision
    {
    }

    public class Collision2D
    {
    }

    public class Rigidbody : Component
    {
        public bool useGravity { get; set; } = true;
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        private static List<Collider> Colliders(int layerMask)
        {
            List<Collider> result = new List<Collider>();
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
                if (c.enabled && c.gameObject.activeInHierarchy && (layerMask & (1 << c.gameObject.layer)) != 0)
                    result.Add(c);
            return result;
        }

        internal static bool Hit(Collider collider, Ray ray, float radius, float maxDistance, out RaycastHit hit)
        {
            float distance;
            hit = new RaycastHit();
            // In this stub, a ray that starts inside a collider hits it at distance 0, because
            // CastBox and SphereCollider.Cast return 0 there. Unity's Physics raycasts do not
            // detect a collider the ray starts inside.
            if (!collider.Cast(ray.origin, ray.direction, radius, out distance) || distance > maxDistance)
                return false;
            hit.collider = collider;
            hit.distance = distance;
            hit.point = radius > 0f ? collider.ClosestPoint(ray.GetPoint(distance)) : ray.GetPoint(distance);
            return true;
        }

        // Slab test of a ray (origin + t * direction) against a box grown by radius; t is 0 when the start is inside.
        internal static bool CastBox(Vector3 center, Vector3 extents, Vector3 origin, Vector3 direction, float radius, out float distance)
        {
            float tMin = 0f, tMax = float.PositiveInfinity;
            distance = 0f;
            for (int i = 0; i < 3; i++)
            {
                float lo = center[i] - extents[i] - radius, hi = center[i] + extents[i] + radius;
                if (Math.Abs(direction[i]) < 1e-12f)
                {
                    if (origin[i] < lo || origin[i] > hi)
                        return false;
                    continue;
                }
                float t1 = (lo - origin[i]) / direction[i], t2 = (hi - origin[i]) / direction[i];
                tMin = Math.Max(tMin, Math.Min(t1, t2));
                tMax = Math.Min(tMax, Math.Max(t1, t2));
                if (tMin > tMax)
                    return false;
            }
            distance = tMin;
            return true;
        }

        private static RaycastHit[] CastAll(Ray ray, float radius, float maxDistance, int layerMask)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            foreach (Collider c in Colliders(layerMask))
            {
                RaycastHit hit;
                if (Hit(c, ray, radius, maxDistance, out hit))
                    hits.Add(hit);
            }
            // Hits are sorted nearest first here, so Raycast takes hits[0] as the closest. Unity's
            // RaycastAll and SphereCastAll return their hits in no set order.
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits.ToArray();
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers); }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            RaycastHit[] hits = CastAll(ray, 0f, maxDistance, layerMask);
            hitInfo = hits.Length > 0 ? hits[0] : new RaycastHit();
            return hits.Length > 0;
        }

        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction)
        {
            return CastAll(new Ray(origin, direction), 0f, float.PositiveInfinity, DefaultRaycastLayers);
        }

        public static RaycastHit[] SphereCastAll(Ray ray, float radius, float maxDistance, int layerMask)
        {
            return CastAll(ray, radius, maxDistance, layerMask);
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            List<Collider> result = new List<Collider>();
            foreach (Collider c in Colliders(layerMask))
                if ((c.ClosestPoint(position) - position).sqrMagnitude <= radius * radius)
                    result.Add(c);
            return result.ToArray();
        }
    }
}
