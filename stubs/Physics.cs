// Stand-in for Unity's physics, kept plain: axis-aligned boxes, rays against them, trigger enters, and
// bodies that move by their velocity (no gravity, no collision response).
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
        internal Vector3 min => transform.position + Vector3.Scale(center - size / 2, transform.lossyScale);
        internal Vector3 max => transform.position + Vector3.Scale(center + size / 2, transform.lossyScale);
        internal bool Overlaps(BoxCollider o)
        {
            Vector3 a = min, b = max, c = o.min, d = o.max;
            return a.x <= d.x && c.x <= b.x && a.y <= d.y && c.y <= b.y && a.z <= d.z && c.z <= b.z;
        }
    }

    public enum ForceMode { Force, Impulse }

    public class Rigidbody : Component
    {
        public bool isKinematic, useGravity = true;
        public Vector3 velocity;
        /// <summary>A unit mass: a force changes velocity over the physics step, an impulse at once.</summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => velocity += mode == ForceMode.Impulse ? force : force * Time.fixedDeltaTime;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary>The nearest active box that the ray enters within maxDistance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            hit = default;
            var d = direction.normalized;
            float best = maxDistance;
            bool found = false;
            foreach (var box in Engine.Active<BoxCollider>())
            {
                Vector3 min = box.min, max = box.max;
                float near = 0, far = best;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    if (MathF.Abs(d[i]) < 1e-6f) { if (origin[i] < min[i] || origin[i] > max[i]) far = -1; continue; }
                    float a = (min[i] - origin[i]) / d[i], b = (max[i] - origin[i]) / d[i];
                    near = MathF.Max(near, MathF.Min(a, b));
                    far = MathF.Min(far, MathF.Max(a, b));
                }
                if (near > far) continue;
                best = near;
                found = true;
                hit = new RaycastHit { point = origin + d * near, collider = box };
            }
            return found;
        }
    }
}
