// Stand-in for the Unity engine, written from the callers in src/: objects, components and the hierarchy.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        // A destroyed object compares equal to null, as the scripts expect.
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();
        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        public static Object Instantiate(Object original) => ((GameObject)original).Clone(null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => ((GameObject)original).Clone(position);
        /// <summary>
        /// Here only a GameObject can be destroyed, since the cast throws for a component, while
        /// Unity's Destroy can also remove a single component.
        /// </summary>
        public static void Destroy(Object obj) => Runtime.doomed.Add((GameObject)obj);
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
        /// <summary>
        /// This stub also returns components on inactive objects, such as the scene's inactive
        /// prefabs, while Unity's FindObjectOfType skips inactive objects.
        /// </summary>
        public static Object FindObjectOfType(Type type) =>
            Runtime.objects.SelectMany(o => o.components).FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true, kept;
        internal readonly double born = Runtime.time;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Runtime.objects.Add(this);
        }

        internal bool Live => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.Live);

        /// <summary>
        /// Only sets the flag; Unity also calls OnEnable or OnDisable on the object's scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() where T : Component => (T)components.FirstOrDefault(c => c is T);
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type componentType) => Attach((Component)Activator.CreateInstance(componentType, true));
        public static GameObject Find(string name) => Runtime.objects.FirstOrDefault(o => o.name == name && o.Live);
        public void SendMessage(string methodName) => Runtime.Send(this, methodName, null);

        Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        internal GameObject Clone(Vector3? position)
        {
            var copy = CopyTree(null);
            copy.name = name + "(Clone)";
            copy.activeSelf = true;
            copy.transform.position = position ?? transform.position;
            return copy;
        }

        GameObject CopyTree(Transform parent)
        {
            var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copy.transform.Attach(parent);
            copy.transform.local = transform.local;
            copy.transform.localScale = transform.localScale;
            foreach (var component in components.Where(c => c != transform))
                copy.Attach(component.Copy());
            foreach (var child in transform.children)
                child.gameObject.CopyTree(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
        public Renderer renderer => GetComponent<Renderer>();
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Runtime.invokes.Add(new Runtime.Pending { target = this, method = methodName, due = Runtime.time + time, period = repeatRate });
    }

    public class Transform : Component
    {
        internal Vector3 local;
        internal readonly List<Transform> children = new List<Transform>();
        Transform up;
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            // World position is the parent's position plus the local offset, with no parent scale
            // or rotation applied, unlike Unity.
            get { if (up == null) return local; var p = up.position; return new Vector3(p.x + local.x, p.y + local.y, p.z + local.z); }
            set { if (up == null) { local = value; return; } var p = up.position; local = new Vector3(value.x - p.x, value.y - p.y, value.z - p.z); }
        }

        // Setting the parent keeps the world position.
        public Transform parent
        {
            get => up;
            set { var p = position; Attach(value); position = p; }
        }

        internal void Attach(Transform newParent)
        {
            up?.children.Remove(this);
            up = newParent;
            newParent?.children.Add(this);
        }

        public Transform Find(string name)
        {
            var found = this;
            foreach (var part in name.Split('/'))
                found = found?.children.FirstOrDefault(c => c.name == part);
            return found;
        }
    }

    public class HideInInspector : Attribute { }
}
