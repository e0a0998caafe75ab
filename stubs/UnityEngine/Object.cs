// Stand-in for the Unity engine (UnityEngine): a plain stand-in holding only the members src/ calls.
// Objects, GameObjects and components keep their state; Host (Host.cs) steps the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => base.Equals(other);

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// The argument is cast to GameObject, so passing a component throws InvalidCastException.
        /// Unity would instead copy that component's GameObject and return the copy's matching
        /// component.
        /// </summary>
        public static Object Instantiate(Object original) =>
            Instantiate(original, ((GameObject)original).transform.position, ((GameObject)original).transform.rotation);

        /// <summary>
        /// Copies a GameObject, its components' field values and its children into the scene.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Component fields are copied shallowly, so a reference to an object inside the
            // original hierarchy still points at the original, whereas Unity remaps it to the
            // clone. Awake does not run here either, unlike Unity, which calls it at once on an
            // active clone.
            GameObject clone = ((GameObject)original).Clone(null);
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.SetInScene(true);
            return clone;
        }

        /// <summary>
        /// Destruction takes effect at once and calls no OnDestroy, whereas Unity destroys at the
        /// end of the frame and calls OnDestroy.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                gameObject.transform.parent = null;
                gameObject.SetInScene(false);
                gameObject.MarkDestroyed();
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                component.destroyed = true;
            }
        }

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).persistent = true;

        internal Object Copy() => (Object)MemberwiseClone();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true, inScene, persistent;

        public string tag = "Untagged";

        public Transform transform { get; private set; }

        public GameObject(string name) : this(name, true) { }

        GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            if (inScene)
                SetInScene(true);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes: no OnEnable, OnDisable or first Awake runs, as they would in
        /// Unity.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        /// <summary>
        /// Matches the whole name only, while Unity also accepts a path with slashes.
        /// </summary>
        public static GameObject Find(string name) => Host.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Host.scene.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>
        /// Adds what [RequireComponent] names first; a Transform subtype (RectTransform) replaces the
        /// Transform. Awake runs when the object is active in the scene.
        /// </summary>
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(required.type) == null)
                    AddComponent(required.type);
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            if (component is Transform replacement)
            {
                components.Remove(transform);
                transform = replacement;
            }
            components.Add(component);
            if (inScene && activeInHierarchy)
                Host.Call(component, "Awake", null);
            return component;
        }

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        /// <summary>
        /// Calls the method of that name on each MonoBehaviour; with no receiver an error is logged.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (Component component in components.ToArray())
                if (component is MonoBehaviour && !component.destroyed)
                    received |= Host.Call(component, methodName, value);
            if (!received)
                Host.log.Add("SendMessage " + methodName + " has no receiver!");
        }

        internal GameObject Clone(Transform parent)
        {
            GameObject copy = new GameObject(name, false) { tag = tag, activeSelf = activeSelf };
            copy.components.Clear();
            foreach (Component component in components)
            {
                Component c = (Component)component.Copy();
                c.gameObject = copy;
                if (c is MonoBehaviour behaviour)
                    behaviour.started = false;
                if (c is Transform t)
                {
                    copy.transform = t;
                    t.children = new List<Transform>();
                    t.parentTransform = null;
                }
                copy.components.Add(c);
            }
            copy.transform.parent = parent;
            foreach (Transform child in transform.children)
                child.gameObject.Clone(copy.transform);
            return copy;
        }

        internal void SetInScene(bool value)
        {
            inScene = value;
            if (value)
                Host.scene.Add(this);
            else
                Host.scene.Remove(this);
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.SetInScene(value);
        }

        internal void MarkDestroyed()
        {
            destroyed = true;
            components.ForEach(c => c.destroyed = true);
            transform.children.ForEach(child => child.gameObject.MarkDestroyed());
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) =>
            Host.Schedule(this, time, methodName, () => Host.Call(this, methodName, null));

        public void CancelInvoke(string methodName) => Host.timers.RemoveAll(t => t.owner == (Object)this && t.name == methodName);

        public void StartCoroutine(IEnumerator routine)
        {
            // A yield of null, or of anything other than WaitForSeconds, resumes with no delay.
            // For a coroutine started in Start or Update, that falls in the same frame's timer
            // pass, whereas Unity waits for the next frame.
            if (routine.MoveNext())
                Host.Schedule(this, (routine.Current as WaitForSeconds)?.seconds ?? 0, null, () => StartCoroutine(routine));
        }

        public static void print(object message) => Host.log.Add(message + "");
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        internal readonly Type type;

        public RequireComponent(Type type) => this.type = type;
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        Vector3 worldPosition;

        public virtual Vector3 position { get => worldPosition; set => worldPosition = value; }

        public Vector3 localScale = new Vector3(1, 1, 1);

        public Quaternion rotation = Quaternion.identity;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];
    }

    /// <summary>
    /// Its position is its parent's position plus anchoredPosition, so moving a panel moves its
    /// buttons.
    /// </summary>
    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;

        public override Vector3 position
        {
            get => (parent == null ? Vector3.zero : parent.position) + anchoredPosition;
            set => anchoredPosition = value - (parent == null ? Vector3.zero : parent.position);
        }
    }
}
