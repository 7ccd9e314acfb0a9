// Stand-in for Unity's physics (Rigidbody, Collider, Collision, Physics.Raycast, Ray, RaycastHit):
// no integration and no collision detection; the host delivers contacts.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool useGravity = true;
        public float mass = 1f;
        public void Sleep() { }
        /// <summary>A force acting for one physics step (0.02 s) changes the velocity.</summary>
        public void AddForce(Vector3 force) => velocity += force * (0.02f / mass);
    }

    /// <summary>Tested as a sphere round its object's position.</summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public float radius = 1f;
    }

    public class Collision
    {
        public Collider collider;
        public Collision(Collider collider) { this.collider = collider; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction / direction.magnitude; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        /// <summary>The nearest enabled collider whose sphere the ray enters within the distance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = default;
            bool found = false;
            foreach (var c in GameObject.all.SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled))
            {
                var o = c.transform.position - ray.origin;
                float along = o.x * ray.direction.x + o.y * ray.direction.y + o.z * ray.direction.z;
                float miss2 = o.x * o.x + o.y * o.y + o.z * o.z - along * along;
                float r2 = c.radius * c.radius;
                if (miss2 > r2) continue;
                // As in Unity, a ray that starts inside a collider does not hit it.
                if (o.magnitude <= c.radius) continue;
                float d = along - MathF.Sqrt(r2 - miss2);
                if (d < 0) continue;
                if (d > maxDistance || (found && d >= hit.distance)) continue;
                hit.collider = c; hit.distance = d; found = true;
            }
            return found;
        }
    }
}
