// Stands in for the Unity engine: box colliders, collisions, rigidbodies and ray casts.
using System;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>A box of size around its transform's position, axis-aligned.</summary>
    public class Collider : Component
    {
        /// <summary>
        /// Boxes here ignore the transform's rotation, unlike a Unity BoxCollider, and Unity's
        /// Collider base class has no size.
        /// </summary>
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Collision
    {
        public GameObject gameObject { get; }
        public Collision(GameObject other) { gameObject = other; }
        public override string ToString() => "Collision with " + gameObject.name;
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// No physics step runs in these stubs, so useGravity and isKinematic change nothing.
        /// </summary>
        public bool useGravity = true;
        public bool isKinematic;
    }

    public struct RaycastHit
    {
        public Transform transform;
        public float distance;
    }

    public static class Physics
    {
        /// <summary>The nearest active collider whose box the ray enters within maxDistance; a box
        /// around the origin is not hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float length = MathF.Sqrt(direction.x * direction.x + direction.y * direction.y + direction.z * direction.z);
            if (length == 0)
                return false;
            var dir = direction * (1 / length);
            foreach (var go in SceneManager.objects)
            {
                var collider = go.GetComponent<Collider>();
                if (collider == null || !go.activeInHierarchy)
                    continue;
                var low = go.transform.position - collider.size * 0.5f;
                var high = go.transform.position + collider.size * 0.5f;
                float enter = 0, exit = maxDistance;
                if (!Slab(origin.x, dir.x, low.x, high.x, ref enter, ref exit)
                    || !Slab(origin.y, dir.y, low.y, high.y, ref enter, ref exit)
                    || !Slab(origin.z, dir.z, low.z, high.z, ref enter, ref exit)
                    || enter <= 0 || (hitInfo.transform != null && enter >= hitInfo.distance))
                    continue;
                hitInfo = new RaycastHit { transform = go.transform, distance = enter };
            }
            return hitInfo.transform != null;
        }

        static bool Slab(float origin, float dir, float low, float high, ref float enter, ref float exit)
        {
            if (dir == 0)
                return origin >= low && origin <= high;
            float t1 = (low - origin) / dir, t2 = (high - origin) / dir;
            enter = Math.Max(enter, Math.Min(t1, t2));
            exit = Math.Min(exit, Math.Max(t1, t2));
            return enter <= exit;
        }
    }
}
