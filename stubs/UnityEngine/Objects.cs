// Stand-in for the Unity engine: objects, components, the hierarchy, the frame loop and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = original.Clone(null);
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone;
        }

        public static void Destroy(GameObject obj)
        {
            Engine.destroyed.Add(obj);
        }

        public static T FindObjectOfType<T>() where T : Component
        {
            return Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform { get; private set; }
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            // Of the listed types only RectTransform is acted on here, whereas Unity's constructor
            // adds every listed component.
            transform = (Transform)Attach(components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            // OnEnable and OnDisable are not called here, unlike Unity.
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Attach(new T());
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        // Calls the method of that name on every script of this object, as Unity does for physics contacts.
        public void SendMessage(string methodName, object value)
        {
            // A method that no script has is passed over silently here, whereas Unity's default
            // RequireReceiver option logs an error.
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
            {
                script.Call(methodName, value);
            }
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }

        private Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        internal GameObject Clone(Transform parent)
        {
            GameObject clone = new GameObject(name, transform.GetType()) { tag = tag, active = active };
            foreach (Component component in components.Where(c => c != transform))
            {
                // Fields are copied as they stand, so references to objects inside the cloned
                // hierarchy still point at the originals, whereas Unity's Instantiate redirects
                // them to the clones.
                clone.Attach(component.Copy());
            }
            clone.transform.parent = parent;
            clone.transform.position = transform.position;
            clone.transform.rotation = transform.rotation;
            foreach (Transform child in transform.children)
            {
                child.gameObject.Clone(clone.transform);
            }
            return clone;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Transform : Component
    {
        private Vector3 localPosition;
        private Quaternion localRotation = Quaternion.identity;
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        // Setting the parent keeps the world pose.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 worldPosition = position;
                Quaternion worldRotation = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = worldPosition;
                rotation = worldRotation;
            }
        }

        // Turns about the object's own axes.
        public void Rotate(Vector3 eulers)
        {
            rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        }

        public Transform Find(string name)
        {
            // Matches direct children by name only, whereas Unity's Transform.Find also accepts
            // paths such as a/b.
            return children.FirstOrDefault(c => c.name == name);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMin;
        public Vector2 anchoredPosition;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        private List<(IEnumerator routine, float resumeTime)> coroutines = new List<(IEnumerator, float)>();

        public void StartCoroutine(string methodName)
        {
            Step((IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null));
        }

        // Runs a coroutine up to its next yield: WaitForSeconds waits that long, anything else one frame.
        private void Step(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                float wait = routine.Current is WaitForSeconds w ? w.seconds : Time.deltaTime / 2;
                coroutines.Add((routine, Time.time + wait));
            }
        }

        internal void RunCoroutines()
        {
            var due = coroutines.Where(c => Time.time >= c.resumeTime).ToList();
            coroutines.RemoveAll(due.Contains);
            due.ForEach(c => Step(c.routine));
        }

        internal void Call(string methodName, object value = null)
        {
            MethodInfo method = Engine.Method(GetType(), methodName);
            method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }

        internal override Component Copy()
        {
            MonoBehaviour copy = (MonoBehaviour)base.Copy();
            copy.started = false;
            copy.coroutines = new List<(IEnumerator, float)>();
            return copy;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // The host's side of the engine: the objects of the scene and the frame loop.
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static IEnumerable<GameObject> Objects => objects;

        // The key counts as pressed in the next frame only.
        public static void Press(KeyCode key)
        {
            Input.keysDown.Add(key);
        }

        // One frame of 0.02 s; the host's part (physics contacts, clicks) runs after FixedUpdate.
        public static void Frame(Action host = null)
        {
            Time.frameCount++;
            foreach (MonoBehaviour script in Running(false))
            {
                script.started = true;
                // Awake and OnEnable are never called here, whereas Unity calls them before Start.
                script.Call("Start");
            }
            Send("FixedUpdate");
            host?.Invoke();
            Send("Update");
            Running(true).ForEach(s => s.RunCoroutines());
            Send("LateUpdate");
            destroyed.ForEach(Remove);
            destroyed.Clear();
            Input.keysDown.Clear();
            SceneManagement.SceneManager.LoadPending();
        }

        private static List<MonoBehaviour> Running(bool started)
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>())
                .Where(s => s.enabled && s.started == started).ToList();
        }

        private static void Send(string message)
        {
            foreach (MonoBehaviour script in Running(true))
            {
                if (script.enabled && script.gameObject.activeInHierarchy)
                {
                    script.Call(message);
                }
            }
        }

        private static void Remove(GameObject obj)
        {
            obj.transform.parent?.children.Remove(obj.transform);
            obj.transform.children.ToList().ForEach(c => Remove(c.gameObject));
            // OnDestroy is not sent here, unlike Unity.
            objects.Remove(obj);
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[(type, name)] = method;
            }
            return method;
        }
    }
}
