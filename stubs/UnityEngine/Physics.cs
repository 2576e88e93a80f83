// A stand-in for the Unity engine, written for this project from what src/ calls: box colliders
// that rays can hit, a rigidbody without gravity or collisions, and the camera's rays.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
    }

    /// <summary>
    /// Axis-aligned around its object's position; size is in world axes.
    /// </summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class CapsuleCollider : Collider
    {
        public float height = 2f;
    }

    public enum ForceMode
    {
        VelocityChange
    }

    /// <summary>
    /// Each frame moves its object by velocity times deltaTime.
    /// </summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public void AddForce(Vector3 force, ForceMode mode)
        {
            velocity += force;
        }
    }

    public static class Physics
    {
        /// <summary>
        /// The nearest active box on a layer in the mask that the ray meets within maxDistance. A box
        /// that the ray starts inside is skipped.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask = -1)
        {
            hitInfo = new RaycastHit();
            foreach (BoxCollider box in Engine.components.OfType<BoxCollider>())
            {
                if (!box.gameObject.activeInHierarchy || (layerMask & (1 << box.gameObject.layer)) == 0)
                    continue;
                Vector3 low = box.transform.position - box.size * 0.5f;
                float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
                for (int axis = 0; axis < 3; axis++)
                {
                    float direction = ray.direction[axis] == 0f ? 1e-9f : ray.direction[axis];
                    float a = (low[axis] - ray.origin[axis]) / direction;
                    float b = (low[axis] + box.size[axis] - ray.origin[axis]) / direction;
                    enter = Math.Max(enter, Math.Min(a, b));
                    exit = Math.Min(exit, Math.Max(a, b));
                }
                if (enter < 0f || enter > exit || enter > maxDistance)
                    continue;
                maxDistance = enter;
                hitInfo.point = ray.origin + ray.direction * enter;
                hitInfo.collider = box;
            }
            return hitInfo.collider != null;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main => Engine.components.OfType<Camera>().FirstOrDefault(c => c.running);

        /// <summary>
        /// From the camera through the screen point, with a 60 degree vertical field of view.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float scale = MathF.Tan(MathF.PI / 6f) * 2f / Input.screenHeight;
            Vector3 local = new Vector3((position.x - Input.screenWidth / 2f) * scale, (position.y - Input.screenHeight / 2f) * scale, 1f);
            return new Ray(transform.position, transform.rotation * local);
        }
    }
}
