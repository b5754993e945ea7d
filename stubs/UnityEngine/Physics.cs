// Stand-in for UnityEngine physics: box colliders as world boxes, raycasts from the camera, and the
// trigger and collision enter events of overlapping colliders (no gravity, no forces).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        bool isEnabled = true;
        public bool enabled { get => isEnabled; set => isEnabled = value; }
        public bool isTrigger;
        internal virtual (Vector3 min, Vector3 max) Bounds() => (transform.position, transform.position);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override (Vector3, Vector3) Bounds()
        {
            Transform t = transform;
            Vector3 half = Vector3.Scale(size, t.lossyScale) * 0.5f;
            Quaternion r = t.rotation;
            Vector3 ax = r * new Vector3(half.x, 0, 0), ay = r * new Vector3(0, half.y, 0), az = r * new Vector3(0, 0, half.z);
            // Overlaps and raycasts use this axis-aligned box that encloses the rotated box. For a
            // rotated collider it is larger than the oriented box Unity tests against.
            var ext = new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x), Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y), Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
            Vector3 c = t.position + r * Vector3.Scale(center, t.lossyScale);
            return (c - ext, c + ext);
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject => collider.gameObject;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static List<Collider> Live() => PlayerLoop.SceneComponents<Collider>()
            .Where(c => !c.destroyed && c.enabled && c.gameObject.activeInHierarchy).ToList();

        // A new object takes part in physics once its scripts have started, as in Unity.
        static bool Started(Collider c) => c.gameObject.components.OfType<MonoBehaviour>().All(mb => mb.started || !mb.enabled);

        public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray.origin, ray.direction, out hit);

        /// <summary>The ray's length is not limited; the nearest enabled collider is hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
        {
            hit = default;
            float best = float.MaxValue;
            foreach (var c in Live())
            {
                var (min, max) = c.Bounds();
                if (max.x - min.x <= 0) continue;
                // Because near starts at 0, a ray that starts inside a box hits that box. Unity's
                // Raycast does not detect a collider the ray starts inside.
                float near = 0, far = float.MaxValue;
                bool miss = false;
                for (int i = 0; i < 3 && !miss; i++)
                {
                    float o = i == 0 ? origin.x : i == 1 ? origin.y : origin.z, d = i == 0 ? direction.x : i == 1 ? direction.y : direction.z;
                    float lo = i == 0 ? min.x : i == 1 ? min.y : min.z, hi = i == 0 ? max.x : i == 1 ? max.y : max.z;
                    if (Math.Abs(d) < 1e-9f) { miss = o < lo || o > hi; continue; }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                    miss = near > far;
                }
                if (!miss && near < best)
                {
                    best = near;
                    hit = new RaycastHit { collider = c };
                }
            }
            return hit.collider != null;
        }

        internal static void Reset() => touching = new HashSet<(Collider, Collider)>();

        static bool Overlap(Collider a, Collider b)
        {
            var (amin, amax) = a.Bounds();
            var (bmin, bmax) = b.Bounds();
            return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
        }

        /// <summary>Sends OnTriggerEnter or OnCollisionEnter to both sides once, when an overlap begins.</summary>
        internal static void Step()
        {
            var live = Live().Where(Started).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < live.Count; i++)
            {
                Rigidbody ra = live[i].GetComponent<Rigidbody>();
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider a = live[i], b = live[j];
                    Rigidbody rb = b.GetComponent<Rigidbody>();
                    if ((ra == null && rb == null) || a.gameObject == b.gameObject || !Overlap(a, b)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        a.gameObject.SendMessage("OnTriggerEnter", b);
                        b.gameObject.SendMessage("OnTriggerEnter", a);
                    }
                    else if ((ra != null && !ra.isKinematic) || (rb != null && !rb.isKinematic))
                    {
                        a.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = b });
                        b.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = a });
                    }
                }
            }
            touching = now;
        }
    }

    /// <summary>An orthographic camera looking straight down on the field: screen x is world x, screen y is world z.</summary>
    public class Camera
    {
        const float Height = 100f;
        public static Camera main { get; } = new Camera();
        public Ray ScreenPointToRay(Vector3 p) => new Ray(new Vector3(p.x, Height, p.y), new Vector3(0, -1, 0));
        public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3(p.x, Height - p.z, p.y);
        public Vector3 WorldToScreenPoint(Vector3 p) => new Vector3(p.x, p.z, Height - p.y);
    }
}
