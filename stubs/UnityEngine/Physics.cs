// Stand-in for the Unity engine (not Unity's code): sphere colliders, rigidbodies that move by their
// velocity, raycasts and the camera.
using System;

namespace UnityEngine {
    public class Collider : Component {
        public float radius = 0.5f;
        public bool isTrigger;
    }
    public class SphereCollider : Collider { }
    public class CapsuleCollider : Collider { }
    public class CharacterController : Collider { }

    public class Rigidbody : Component {
        public Vector3 velocity;
        // One physics step of 0.02 s on a mass of 1.
        public void AddForce(Vector3 force) { velocity = velocity + force * 0.02f; }
    }

    public struct RaycastHit {
        public Collider collider;
        public Vector3 point;
    }

    public static class Physics {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray.origin, ray.direction, out hitInfo);

        // The nearest active collider that the ray meets; one that the ray starts inside is skipped.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) {
            hitInfo = default;
            Vector3 d = direction.normalized;
            float nearest = float.MaxValue;
            foreach (GameObject o in Engine.objects) {
                if (!o.activeInHierarchy)
                    continue;
                foreach (Component c in o.components) {
                    if (!(c is Collider col))
                        continue;
                    Vector3 oc = origin - o.transform.position;
                    float b = Vector3.Dot(oc, d), cc = Vector3.Dot(oc, oc) - col.radius * col.radius, disc = b * b - cc;
                    if (cc < 0 || disc < 0)
                        continue;
                    float t = -b - MathF.Sqrt(disc);
                    if (t >= 0 && t < nearest) {
                        nearest = t;
                        hitInfo = new RaycastHit { collider = col, point = origin + d * t };
                    }
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class Camera : Behaviour {
        public float fieldOfView = 60;

        public static Camera main {
            get {
                foreach (GameObject o in Engine.objects)
                    if (o.tag == "MainCamera" && o.activeInHierarchy && o.GetComponent(typeof(Camera)) is Camera c && c.enabled)
                        return c;
                return null;
            }
        }

        // A viewport point runs from (0, 0) at the bottom left to (1, 1) at the top right.
        public Ray ViewportPointToRay(Vector3 position) {
            Quaternion r = transform.rotation;
            float h = MathF.Tan(fieldOfView * MathF.PI / 360), w = h * Screen.width / Screen.height;
            Vector3 dir = r * new Vector3((2 * position.x - 1) * w, (2 * position.y - 1) * h, 1);
            return new Ray(transform.position, dir);
        }
    }
}
