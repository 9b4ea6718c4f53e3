// A plain stand-in for the Unity engine: sphere colliders and rigid bodies, with no physics engine behind them.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger { get; set; }
    }

    public class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;

        internal float worldRadius
        {
            get
            {
                Vector3 scale = transform.localScale;
                return radius * MathF.Max(MathF.Abs(scale.x), MathF.Max(MathF.Abs(scale.y), MathF.Abs(scale.z)));
            }
        }

        internal bool Meets(Vector3 center, float otherRadius) => (transform.position - center).magnitude <= worldRadius + otherRadius;
    }

    public enum ForceMode { Impulse }

    public class Rigidbody : Component
    {
        public float mass { get; set; } = 1f;
        public Vector3 velocity { get; set; }

        // An impulse, the only mode the scripts use, changes the velocity at once.
        public void AddForce(Vector3 force, ForceMode mode) => velocity += force / mass;

        // Pushes away from a point upwardsModifier below explosionPosition, fading to nothing at
        // explosionRadius, as a force over one frame.
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
        {
            Vector3 away = transform.position - (explosionPosition - new Vector3(0, upwardsModifier, 0));
            float distance = away.magnitude;
            if (distance < explosionRadius)
                velocity += away / distance * (explosionForce * (1 - distance / explosionRadius) / mass * Time.deltaTime);
        }
    }

    public static class Physics
    {
        public static Collider[] OverlapSphere(Vector3 position, float radius) =>
            PlayerLoop.Active<SphereCollider>().Where(collider => collider.Meets(position, radius)).ToArray();
    }
}
