// Stand-in for Unity's physics (raycasts, OverlapSphere, triggers): not the real engine.
// Every collider is an axis-aligned box: a BoxCollider's size, a SphereCollider's diameter, scaled.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static Collider[] colliders;
        static int listed = -1;

        static IEnumerable<Collider> All(int mask)
        {
            if (listed != Time.frameCount) { colliders = Engine.Objects.SelectMany(g => g.GetComponents<Collider>()).ToArray(); listed = Time.frameCount; }
            return colliders.Where(c => c && c.enabled && c.gameObject.activeInHierarchy && (mask & (1 << c.gameObject.layer)) != 0);
        }
        /// <summary>Drops the listed colliders, so the next query lists them again: a collider was added, or the engine reset.</summary>
        internal static void Forget() { colliders = null; listed = -1; }
        static void Box(Collider c, out Vector3 min, out Vector3 max)
        {
            Vector3 s = c.transform.lossyScale, half;
            Vector3 center = c.transform.position;
            if (c is BoxCollider b) { center += Vector3.Scale(b.center, s); half = Vector3.Scale(b.size, s) / 2; }
            else { SphereCollider sc = (SphereCollider)c; center += Vector3.Scale(sc.center, s); half = Vector3.one * sc.radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)); }
            half = new Vector3(Mathf.Abs(half.x), Mathf.Abs(half.y), Mathf.Abs(half.z));
            min = center - half; max = center + half;
        }

        /// <summary>With Unity's default mask: every layer but Ignore Raycast (2).</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) { return Raycast(ray, out hit, maxDistance, ~(1 << 2)); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            return Raycast(new Ray(origin, direction), out RaycastHit hit, maxDistance, layerMask);
        }
        /// <summary>The nearest collider of the mask that the ray enters within maxDistance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = new RaycastHit { distance = float.MaxValue };
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            foreach (Collider c in All(layerMask))
            {
                Box(c, out Vector3 bmin, out Vector3 bmax);
                float[] lo = { bmin.x, bmin.y, bmin.z }, hi = { bmax.x, bmax.y, bmax.z };
                float near = 0f, far = maxDistance;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    if (d[i] == 0f) { if (o[i] < lo[i] || o[i] > hi[i]) near = far + 1; continue; }
                    float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                    near = Mathf.Max(near, Mathf.Min(t1, t2));
                    far = Mathf.Min(far, Mathf.Max(t1, t2));
                }
                // A ray that starts inside a box hits it here at distance 0, because near stays 0,
                // unlike Unity, whose raycasts do not report a collider that the ray starts
                // inside.
                if (near <= far && near < hit.distance) hit = new RaycastHit { distance = near, point = ray.GetPoint(near), collider = c };
            }
            return hit.collider != null;
        }

        /// <summary>The colliders of the mask whose box comes within radius of position.</summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            return All(layerMask).Where(c => Distance(c, position) <= radius).ToArray();
        }
        public static Collider[] OverlapSphere(Vector3 position, float radius) { return OverlapSphere(position, radius, -1); }
        static float Distance(Collider c, Vector3 p)
        {
            Box(c, out Vector3 min, out Vector3 max);
            return Vector3.Distance(p, new Vector3(Mathf.Clamp(p.x, min.x, max.x), Mathf.Clamp(p.y, min.y, max.y), Mathf.Clamp(p.z, min.z, max.z)));
        }

        /// <summary>Run each frame: a trigger that starts to touch another collider, one of them with a Rigidbody, sends both OnTriggerEnter.</summary>
        internal static void Step()
        {
            Collider[] all = All(-1).ToArray();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                {
                    Collider a = all[i], b = all[j];
                    if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject || !(a.GetComponent<Rigidbody>() || b.GetComponent<Rigidbody>())) continue;
                    Box(a, out Vector3 amin, out Vector3 amax); Box(b, out Vector3 bmin, out Vector3 bmax);
                    if (amin.x > bmax.x || bmin.x > amax.x || amin.y > bmax.y || bmin.y > amax.y || amin.z > bmax.z || bmin.z > amax.z) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b)) || touching.Contains((b, a))) continue;
                    if (a) a.gameObject.SendMessage("OnTriggerEnter", b);
                    if (b) b.gameObject.SendMessage("OnTriggerEnter", a);
                }
            // Here a pair that stops touching sends nothing, and a pair that stays touching sends
            // nothing more, unlike Unity, which sends OnTriggerExit and OnTriggerStay.
            touching = now;
        }
    }
}
