// Stand-in for the Unity engine's objects and components: not the engine, only the members that
// the scripts in src/ call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#pragma warning disable CS0660, CS0661

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Engine.toDestroy.Add(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            obj.OnDestroyed();
        }

        /// <summary>
        /// In Unity, DontDestroyOnLoad takes effect only for a root object and logs a warning
        /// otherwise. This stub marks any object as kept, but a scene load here destroys only root
        /// objects, so a kept child still goes with its root.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).kept = true;
        }

        /// <summary>
        /// The objects, and components, that are active in the hierarchy.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.Prepend<Object>(o)).OfType<T>().ToArray();
        }

        internal virtual void OnDestroyed()
        {
            destroyed = true;
        }

        static bool Alive(Object obj)
        {
            return !ReferenceEquals(obj, null) && !obj.destroyed;
        }

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            return Alive(a) && Alive(b) ? ReferenceEquals(a, b) : Alive(a) == Alive(b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets the UI transform, so sizeDelta is there wherever a script asks.
            transform = new RectTransform();
            // Unity gives a new GameObject a plain Transform, not a RectTransform, so casting to
            // RectTransform succeeds here where it would fail in Unity.
            Attach(transform);
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            Engine.Wake(this);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes<RequireComponent>(true))
            {
                if (!components.Any(required.requiredComponent.IsInstanceOfType))
                {
                    AddComponent(required.requiredComponent);
                }
            }
            return Attach((Component)Activator.CreateInstance(type));
        }

        Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            Engine.Wake(this);
            return component;
        }

        /// <summary>
        /// Finds only objects that are active in the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            // Unity's GameObject.Find also accepts a name with '/' and walks the hierarchy as a
            // path. This stub compares the whole string with each object's name, so a path finds
            // nothing.
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        internal override void OnDestroyed()
        {
            if (destroyed)
            {
                return;
            }
            foreach (Transform child in transform.children.ToList())
            {
                child.gameObject.OnDestroyed();
            }
            foreach (Component component in components.ToList())
            {
                component.OnDestroyed();
            }
            transform.parent?.children.Remove(transform);
            Engine.objects.Remove(this);
            base.OnDestroyed();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal override void OnDestroyed()
        {
            gameObject.components.Remove(this);
            base.OnDestroyed();
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Unity calls OnEnable and OnDisable when enabled changes or an object is activated or
        /// deactivated. This stub never calls either, so turning enabled off only stops Start and
        /// Update.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        /// <summary>
        /// Calls the method, whatever its visibility, once time seconds of frame time have passed.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((this, methodName, Engine.now + time));
        }

        internal override void OnDestroyed()
        {
            if (destroyed)
            {
                return;
            }
            if (awoken)
            {
                Engine.Call(this, "OnDestroy");
            }
            base.OnDestroyed();
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform m_Parent;

        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value); }
        }

        public void SetParent(Transform newParent)
        {
            // Unity's SetParent keeps the world position by default and recalculates the local
            // values. This stub changes only the parent and the child lists, so the local
            // position, rotation and scale are left as they are.
            m_Parent?.children.Remove(this);
            m_Parent = newParent;
            newParent?.children.Add(this);
            Engine.Wake(gameObject);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type requiredComponent;

        public RequireComponent(Type requiredComponent)
        {
            this.requiredComponent = requiredComponent;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }

    /// <summary>
    /// The frame loop, in place of the engine's player loop. Its public members are for whoever
    /// drives the engine: the example and the tests.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        internal static readonly List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static double now;
        internal static KeyCode keyDown;
        internal static string sceneToLoad;
        internal static string activeScene = "";

        /// <summary>
        /// Set by Application.Quit: the process goes on, the driver stops.
        /// </summary>
        public static bool quit;
        public static string openedURL;

        /// <summary>
        /// The key is down for the next frame.
        /// </summary>
        public static void PressKey(KeyCode key)
        {
            keyDown = key;
        }

        /// <summary>
        /// Start for what has not started, Update, the Invokes that are due, then the end of the
        /// frame: destroys and a scene load.
        /// </summary>
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            now += deltaTime;
            foreach (MonoBehaviour behaviour in Running())
            {
                if (!behaviour.started && IsRunning(behaviour))
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in Running())
            {
                if (behaviour.started && IsRunning(behaviour))
                {
                    Call(behaviour, "Update");
                }
            }
            foreach (var invoke in invokes.Where(i => i.due <= now).ToList())
            {
                invokes.Remove(invoke);
                if (!invoke.target.destroyed)
                {
                    Call(invoke.target, invoke.method);
                }
            }
            foreach (Object obj in toDestroy.ToList())
            {
                obj.OnDestroyed();
            }
            toDestroy.Clear();
            keyDown = KeyCode.None;
            if (sceneToLoad != null)
            {
                activeScene = sceneToLoad;
                sceneToLoad = null;
                foreach (GameObject obj in objects.Where(o => o.transform.parent == null && !o.kept).ToList())
                {
                    obj.OnDestroyed();
                }
                SceneManagement.SceneManager.Loaded(activeScene);
            }
        }

        /// <summary>
        /// Destroys every object and forgets all state, as a new run of the game.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject obj in objects.ToList())
            {
                obj.OnDestroyed();
            }
            toDestroy.Clear();
            invokes.Clear();
            now = 0;
            keyDown = KeyCode.None;
            sceneToLoad = null;
            activeScene = "";
            quit = false;
            openedURL = null;
            PlayerPrefs.DeleteAll();
            Screen.SetResolution(1080, 1920, true);
            Display.displays = Display.MainOnly();
            SceneManagement.SceneManager.Reset();
        }

        static List<MonoBehaviour> Running()
        {
            return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        static bool IsRunning(MonoBehaviour behaviour)
        {
            return !behaviour.destroyed && behaviour.enabled && behaviour.awoken && behaviour.gameObject.activeInHierarchy;
        }

        /// <summary>
        /// Awake for the components of an object, and of its children, once it is active in the
        /// hierarchy.
        /// </summary>
        internal static void Wake(GameObject obj)
        {
            if (!obj.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour behaviour in obj.components.OfType<MonoBehaviour>().ToList())
            {
                if (!behaviour.awoken && !obj.destroyed)
                {
                    behaviour.awoken = true;
                    Call(behaviour, "Awake");
                }
            }
            foreach (Transform child in obj.transform.children.ToList())
            {
                Wake(child.gameObject);
            }
        }

        /// <summary>
        /// Calls a method without parameters by its name, as the engine calls Start or Update.
        /// </summary>
        internal static void Call(MonoBehaviour target, string method)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (info != null)
                {
                    // When Start returns an IEnumerator, Unity runs it as a coroutine. This stub
                    // calls the method and discards the result, so only the code before the first
                    // yield runs.
                    info.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }
    }
}
