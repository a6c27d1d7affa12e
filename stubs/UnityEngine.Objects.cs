// Stand-in for the Unity engine (UnityEngine), which cannot be had here: objects, game objects,
// components, transforms and behaviours, with the rules of Unity that the scripts lean on.
// World position is the parents' positions plus localPosition: parents' rotation and scale are
// not applied.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string objectName;
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        /// <summary>Clones the object (with its children and components) and wakes the clone.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original is Component part ? part.gameObject : (GameObject)original;
            GameObject clone = source.CloneTree(null);
            clone.name = source.name + "(Clone)";
            clone.transform.localPosition = position;
            clone.transform.localRotation = rotation;
            clone.Activate();
            return original is Component component ? clone.components[source.components.IndexOf(component)] : clone;
        }

        /// <summary>Destroys the object at the end of the current frame.</summary>
        public static void Destroy(Object obj)
        {
            if (obj != null) Engine.pendingDestroy.Add(obj);
        }

        /// <summary>Destroys the object at once: a game object with its children, out of its parent.</summary>
        public static void DestroyImmediate(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject gameObject) gameObject.DestroyTree();
            else if (obj is Component component)
            {
                // A Transform is removed here like any other component; Unity refuses to destroy a
                // Transform.
                component.gameObject.components.Remove(component);
                component.destroyed = true;
            }
        }

        private static bool IsNull(Object obj) => obj is null || obj.destroyed;

        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object obj) => !IsNull(obj);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public Animation animation => (Animation)GetComponent(typeof(Animation));
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Activation here only sends Awake and deactivation sends nothing, whereas Unity also
        /// calls OnEnable and, on deactivation, OnDisable.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            Activate();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            if (activeInHierarchy) component.Wake();
            return component;
        }

        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        /// <summary>A live, active object of that name, or null.</summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        private void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        /// <summary>Wakes the behaviours of this object and its children that are now active.</summary>
        internal void Activate()
        {
            if (!activeInHierarchy) return;
            foreach (Component component in components.ToArray()) component.Wake();
            foreach (Transform child in transform.children.ToArray()) child.gameObject.Activate();
        }

        internal GameObject CloneTree(Transform parent)
        {
            GameObject clone = new GameObject(name) { activeSelf = activeSelf };
            clone.transform.SetParent(parent, false);
            clone.transform.localPosition = transform.localPosition;
            clone.transform.localRotation = transform.localRotation;
            clone.transform.localScale = transform.localScale;
            // Components are copied field by field, so a field pointing at another object of the
            // tree still points at the original's object; Unity remaps such references to the
            // clone.
            foreach (Component component in components.Skip(1)) clone.Attach(component.CloneFor());
            foreach (Transform child in transform.children) child.gameObject.CloneTree(clone.transform);
            return clone;
        }

        internal void DestroyTree()
        {
            foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyTree();
            transform.SetParent(null, false);
            foreach (Component component in components) component.destroyed = true;
            destroyed = true;
            Engine.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));
        public Animation animation => gameObject.animation;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public Component GetComponent(string type) => gameObject.GetComponent(type);
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal virtual void Wake() { }

        /// <summary>A copy with the same field values, for a clone's object to attach.</summary>
        internal virtual Component CloneFor() => (Component)MemberwiseClone();
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        /// <summary>Setting the parent keeps the world position.</summary>
        public Transform parent
        {
            get => parentTransform;
            set => SetParent(value, true);
        }

        internal void SetParent(Transform value, bool keepWorldPosition)
        {
            Vector3 world = position;
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
            if (keepWorldPosition) position = world;
        }

        /// <summary>A direct child by name; "a/b" walks down. Null when there is none.</summary>
        public Transform Find(string name)
        {
            Transform found = this;
            foreach (string part in name.Split('/'))
            {
                found = found.children.FirstOrDefault(c => c.name == part);
                if (found == null) return null;
            }
            return found;
        }

        public Transform FindChild(string name) => Find(name);
    }

    public class MonoBehaviour : Component
    {
        private const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        private bool awake;

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.now + time));

        /// <summary>Runs the routine at once up to its first yield.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);

        /// <summary>
        /// Both return nothing here, while Unity's StartCoroutine returns a Coroutine.
        /// </summary>
        public void StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);

        internal bool IsAwake => awake;

        internal override void Wake()
        {
            if (awake) return;
            awake = true;
            SendMessage("Awake");
        }

        internal override Component CloneFor()
        {
            MonoBehaviour clone = (MonoBehaviour)base.CloneFor();
            clone.awake = false;
            return clone;
        }

        /// <summary>Calls the behaviour's own method of that name, of any visibility, if it has one.</summary>
        internal void SendMessage(string methodName)
        {
            (Type, string) key = (GetType(), methodName);
            if (!messages.TryGetValue(key, out MethodInfo method))
            {
                // Only this behaviour's own parameterless method is looked up; Unity's SendMessage
                // calls the method on every MonoBehaviour of the game object and logs an error
                // when none has it.
                method = GetType().GetMethod(methodName, AnyInstance, null, Type.EmptyTypes, null);
                messages[key] = method;
            }
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
