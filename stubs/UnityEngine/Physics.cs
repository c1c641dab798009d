// A plain stand-in for Unity's physics queries (UnityEngine), written from this project's calls:
// rays against the enabled box colliders of active objects in the scene.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1f, 1f, 1f);
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;

        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float nearest = float.PositiveInfinity;
            // Only box colliders are tested; Unity tests every kind of collider.
            foreach (BoxCollider box in PlayerLoop.SceneComponents().OfType<BoxCollider>())
            {
                if (box.enabled && box.gameObject.activeInHierarchy && Hit(box, ray, out float distance) && distance < nearest)
                {
                    nearest = distance;
                    hitInfo = new RaycastHit { point = ray.origin + ray.direction * distance, distance = distance, collider = box };
                }
            }
            return hitInfo.collider != null;
        }

        // The slab test in the box's own frame.
        static bool Hit(BoxCollider box, Ray ray, out float distance)
        {
            Quaternion toLocal = Quaternion.Inverse(box.transform.rotation);
            // Transform scale is ignored here, unlike Unity, where box colliders scale with their
            // object.
            Vector3 origin = toLocal * (ray.origin - box.transform.position) - box.center;
            Vector3 direction = toLocal * ray.direction;
            float[] o = { origin.x, origin.y, origin.z };
            float[] d = { direction.x, direction.y, direction.z };
            float[] half = { box.size.x / 2f, box.size.y / 2f, box.size.z / 2f };
            // A ray starting inside a box hits it at distance 0 here; Unity skips colliders that
            // contain the ray's origin.
            float near = 0f, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-9f)
                {
                    if (Math.Abs(o[i]) > half[i])
                    {
                        distance = 0f;
                        return false;
                    }
                    continue;
                }
                float t1 = (-half[i] - o[i]) / d[i], t2 = (half[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            distance = near;
            return near <= far;
        }
    }
}
