// Stand-in for the Unity engine (not Unity's code): objects, components, the transform hierarchy
// and script behaviours, with Unity's names and its rules for destroyed objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        public string name = "";
        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null and converts to false.
        public static bool operator ==(Object a, Object b) {
            bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj) => Destroy(obj, 0);
        public static void Destroy(Object obj, float t) => Engine.Destroy(obj, t);

        /// <summary>
        /// Unlike Unity, which can also clone a component and return the copy of that component,
        /// this stub casts the original to GameObject, so any other Object throws
        /// InvalidCastException.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
            GameObject copy = ((GameObject)original).Clone(original.name + "(Clone)");
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        internal Object Copy() => (Object)MemberwiseClone();
    }

    public class GameObject : Object {
        public string tag = "Untagged";
        bool active = true;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name) {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only the flag changes here, whereas Unity also sends OnEnable or OnDisable to the
        /// scripts whose active state changes.
        /// </summary>
        public void SetActive(bool value) { active = value; }
        public Animation animation => (Animation)GetComponent(typeof(Animation));
        public Rigidbody rigidbody => (Rigidbody)GetComponent(typeof(Rigidbody));

        // Public GUIStyle fields start as empty styles, as Unity's serializer makes them; here each is
        // named after its field so that the screen list can show it.
        public Component AddComponent(Type type) {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            foreach (FieldInfo f in type.GetFields())
                if (f.FieldType == typeof(GUIStyle) && !f.IsStatic && f.GetValue(c) == null)
                    f.SetValue(c, new GUIStyle { name = f.Name });
            components.Add(c);
            return c;
        }
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        public Component[] GetComponentsInChildren(Type type) {
            var found = new List<Component>();
            Collect(type, found);
            return found.ToArray();
        }
        void Collect(Type type, List<Component> found) {
            if (!activeInHierarchy)
                return;
            found.AddRange(components.FindAll(type.IsInstanceOfType));
            foreach (Transform child in transform.children)
                child.gameObject.Collect(type, found);
        }

        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.activeInHierarchy);

        internal GameObject Clone(string cloneName) {
            var copy = new GameObject(cloneName) { tag = tag, active = active };
            foreach (Component c in components)
                if (!(c is Transform)) {
                    var cc = (Component)c.Copy();
                    cc.gameObject = copy;
                    if (cc is MonoBehaviour b)
                        b.started = false;
                    copy.components.Add(cc);
                }
            foreach (Transform child in transform.children) {
                Transform t = child.gameObject.Clone(child.gameObject.name).transform;
                t.parent = copy.transform;
                t.localPosition = child.localPosition;
                t.localRotation = child.localRotation;
            }
            return copy;
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public Animation animation => gameObject.animation;
        public Camera camera => (Camera)gameObject.GetComponent(typeof(Camera));
    }

    public class Transform : Component {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        // Setting the parent keeps the world position and rotation, as in Unity.
        public Transform parent {
            get => parentTransform;
            set {
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }
        public Vector3 position {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }
        public Quaternion rotation {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }
        public Vector3 eulerAngles => rotation.eulerAngles;
        /// <summary>
        /// Only direct children are matched by their name, while Unity's Transform.Find also
        /// follows paths such as a/b.
        /// </summary>
        public Transform Find(string name) => children.Find(c => c.gameObject.name == name);
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
        public void Rotate(float xAngle, float yAngle, float zAngle) {
            localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }
    }

    public class Behaviour : Component {
        public bool enabled = true;
        internal bool isActiveAndEnabled => enabled && !destroyed && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour {
        internal bool started;

        public static void print(object message) => Debug.Log(message);
        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time, -1);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.AddInvoke(this, methodName, time, repeatRate);
        public void CancelInvoke(string methodName) => Engine.CancelInvoke(this, methodName);
    }

    public class WaitForSeconds {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute {
        /// <summary>
        /// The required type is ignored, so AddComponent never adds it, unlike Unity, which adds
        /// the required component along with the one that asks for it.
        /// </summary>
        public RequireComponent(Type requiredComponent) { }
    }
}
