// Stand-in for the game engine's object model (UnityEngine): not the engine, only what the game and its host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>True while the object exists and is not destroyed: <c>if (sound)</c>.</summary>
        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        public static void Destroy(Object obj, float t = 0f) => Engine.Destroy(obj, t);

        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;

        public static Object[] FindObjectsOfType(Type type) => Engine.Live<Component>().Where(type.IsInstanceOfType).ToArray();

        /// <summary>Clones a (possibly inactive) template object: its components field by field, active, awake at once.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // The cast throws InvalidCastException when a Component is passed, unlike Unity, which
            // also clones from a component and returns the matching component of the clone.
            var template = (GameObject)original;
            var clone = new GameObject(template.name + "(Clone)") { tag = template.tag, layer = template.layer };
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.transform.localScale = template.transform.localScale;
            foreach (var component in template.components.Where(c => !(c is Transform)))
            {
                var copy = clone.Add((Component)component.MemberwiseClone());
                if (copy is Behaviour behaviour)
                {
                    behaviour.awoken = behaviour.started = false;
                }
            }
            foreach (var component in clone.components.ToList())
            {
                Engine.Wake(component);
            }
            return clone;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, kept;
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            transform = Add(new Transform());
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value == active)
            {
                return;
            }
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy)
            {
                Engine.ActiveChanged(this, !was);
            }
        }

        /// <summary>The host's call: adds a component, awake at once unless a scene is being built.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = Add(new T());
            Engine.Wake(component);
            return component;
        }

        internal T Add<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>()
        {
            var found = GetComponent<T>();
            foreach (var child in transform.children)
            {
                if (found == null && child.gameObject.activeInHierarchy)
                {
                    found = child.gameObject.GetComponentInChildren<T>();
                }
            }
            return found;
        }

        public T GetComponentInParent<T>()
        {
            var found = GetComponent<T>();
            return found != null || transform.parent == null ? found : transform.parent.gameObject.GetComponentInParent<T>();
        }

        public void SendMessage(string methodName, object value = null) => Engine.SendMessage(this, methodName, value);

        /// <summary>
        /// Only an exact name matches here, unlike Unity, where a name containing a slash is
        /// followed as a path down the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
        public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken, started;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (value == isEnabled)
                {
                    return;
                }
                isEnabled = value;
                if (awoken && !destroyed && gameObject.activeInHierarchy)
                {
                    Engine.Call(this, value ? "OnEnable" : "OnDisable");
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);

        /// <summary>
        /// Returns nothing in this stub, unlike Unity, which returns a Coroutine that can be handed
        /// to StopCoroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);
    }

    /// <summary>Position only adds up along the parents: a child's position is its parent's plus its localPosition.</summary>
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        /// <summary>Setting it keeps the world position.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var keep = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = keep;
            }
        }

        public Transform GetChild(int index) => children[index];
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }
}
