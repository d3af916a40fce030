// Stand-in for Unity's physics (Collider, BoxCollider, CapsuleCollider, Rigidbody,
// CharacterController, Physics.Raycast, RaycastHit). A collider is the box of its object's
// |localScale| around its position; a non-kinematic body falls under gravity.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
    }

    public class CapsuleCollider : Collider
    {
    }

    public class CharacterController : Component
    {
        public bool enabled = true;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        Vector3 velocity;

        internal void fall()
        {
            velocity.y -= 9.81f * Time.deltaTime;
            transform.position += velocity * Time.deltaTime;
        }
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public static class Physics
    {
        // The nearest enabled collider on an active object; one the ray starts inside is not hit.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float nearest = maxDistance;
            foreach (GameObject gameObject in Engine.objects)
            {
                if (!gameObject.activeInHierarchy || !gameObject.components.Exists(c => c is Collider collider && collider.enabled)) continue;
                float distance = enter(ray, gameObject.transform);
                if (distance >= 0 && distance <= nearest)
                {
                    nearest = distance;
                    hitInfo.transform = gameObject.transform;
                }
            }
            return hitInfo.transform != null;
        }

        // How far along the ray it enters the box, or -1.
        static float enter(Ray ray, Transform box)
        {
            float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z };
            float[] direction = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] centre = { box.position.x, box.position.y, box.position.z };
            float[] half = { Math.Abs(box.localScale.x) / 2, Math.Abs(box.localScale.y) / 2, Math.Abs(box.localScale.z) / 2 };
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                float low = centre[i] - half[i] - origin[i], high = centre[i] + half[i] - origin[i];
                if (Math.Abs(direction[i]) < 1e-6f)
                {
                    if (low > 0 || high < 0) return -1;
                    continue;
                }
                float t1 = low / direction[i], t2 = high / direction[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far && near >= 0 ? near : -1;
        }
    }
}
