// Stand-in for the Unity engine (UnityEngine and UnityEngine.Events), not the engine: only what the
// scripts call, plus EngineLoop, which runs frames as the engine's player loop would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Copies the object with its components and children; copied fields that pointed at parts of
        /// the original point at the copy's parts.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            Copy(original as GameObject ?? ((Component)(Object)original).gameObject, copies);
            foreach (Component copy in copies.Values.OfType<Component>())
            {
                foreach (FieldInfo field in copy.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (field.GetValue(copy) is Object part && copies.TryGetValue(part, out Object partCopy))
                        field.SetValue(copy, partCopy);
                }
            }
            return (T)copies[original];
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
        {
            // The copy keeps the original's name, whereas Unity's Instantiate appends "(Clone)" to
            // it.
            GameObject copy = new GameObject(original.name) { active = original.active };
            copies[original] = copy;
            copy.components.Clear();
            foreach (Component component in original.components)
            {
                Component componentCopy = (Component)component.MemberwiseClone();
                componentCopy.gameObject = copy;
                copy.components.Add(componentCopy);
                copies[component] = componentCopy;
            }
            copy.transform.children = new List<Transform>();
            copy.transform.parent = null;
            foreach (Transform child in original.transform)
                Copy(child.gameObject, copies).transform.parent = copy.transform;
            return copy;
        }

        /// <summary>
        /// Takes the object out of its parent and, with its children, out of the frames.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // This stub accepts only a GameObject, so a component throws at this cast, and it
            // removes the object at once; Unity also destroys components and delays destruction
            // until after the current Update loop.
            GameObject gameObject = (GameObject)obj;
            if (!GameObject.all.Contains(gameObject))
                return;
            gameObject.transform.parent = null;
            Forget(gameObject);
        }

        static void Forget(GameObject gameObject)
        {
            GameObject.all.Remove(gameObject);
            foreach (Transform child in gameObject.transform)
                Forget(child.gameObject);
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform here, whereas Unity gives an object made with new
            // GameObject a plain Transform.
            AddComponent<RectTransform>();
            all.Add(this);
        }

        public Transform transform => GetComponent<Transform>();

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component, IEnumerable
    {
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector2 localPosition;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public IEnumerator GetEnumerator()
        {
            return children.GetEnumerator();
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        /// <summary>
        /// An int from min up to max, max excluded.
        /// </summary>
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Application
    {
        /// <summary>
        /// The folder the program runs from; a test may point it at a folder of its own.
        /// </summary>
        public static string dataPath = AppContext.BaseDirectory.TrimEnd('/', '\\');

        public static event Action quitting;

        public static void Quit()
        {
            // This only raises quitting and returns, so the process keeps running; a Unity player
            // would also shut down.
            quitting?.Invoke();
        }
    }

    public static class Screen
    {
        public static bool fullScreen = true;
        public static int width;
        public static int height;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    /// <summary>
    /// The stand-in's player loop: the host starts a scene and runs its frames.
    /// </summary>
    public static class EngineLoop
    {
        static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        /// <summary>
        /// Leaves every object made so far out of the frames to come.
        /// </summary>
        public static void NewScene()
        {
            GameObject.all.Clear();
            started.Clear();
        }

        /// <summary>
        /// Start, once, for each behaviour on an object active with all its parents, then Update for each.
        /// </summary>
        public static void RunFrame()
        {
            // Only Start and Update are called here; Unity also sends Awake, OnEnable, LateUpdate
            // and other messages.
            List<MonoBehaviour> running = GameObject.all.Where(gameObject => gameObject.activeInHierarchy)
                .SelectMany(gameObject => gameObject.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in running)
            {
                if (started.Add(behaviour))
                    Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in running)
                Call(behaviour, "Update");
        }

        static void Call(MonoBehaviour behaviour, string method)
        {
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        UnityAction calls;

        public void AddListener(UnityAction call)
        {
            calls += call;
        }

        public void Invoke()
        {
            calls?.Invoke();
        }
    }

    public class UnityEvent<T0>
    {
        UnityAction<T0> calls;

        public void AddListener(UnityAction<T0> call)
        {
            calls += call;
        }

        public void Invoke(T0 arg0)
        {
            calls?.Invoke(arg0);
        }
    }
}
