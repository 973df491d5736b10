// Stand-in for the Unity engine, written from the callers in src/: bodies, box colliders and the 3D ray cast.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }
    }

    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collider : Behaviour
    {
        public Vector3 size = Vector3.one;
    }

    public struct Ray
    {
        internal Vector3 origin; // every ray here runs along +z
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary>
        /// Tests only along +z from the origin, against axis-aligned boxes of each Collider's size,
        /// while Unity casts along the ray's direction against the real shapes.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
        {
            var o = ray.origin;
            float Entry(Collider c) => Math.Max(0, c.transform.position.z - c.size.z / 2 - o.z);
            bool Hit(Collider c)
            {
                var p = c.transform.position;
                return c.enabled && Math.Abs(o.x - p.x) <= c.size.x / 2 && Math.Abs(o.y - p.y) <= c.size.y / 2
                    && p.z + c.size.z / 2 >= o.z && Entry(c) <= distance;
            }
            hitInfo = new RaycastHit { collider = Runtime.Live<Collider>().Where(Hit).OrderBy(Entry).FirstOrDefault() };
            return hitInfo.collider != null;
        }
    }
}
