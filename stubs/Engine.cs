// Stand-in for the Unity engine's core (UnityEngine): one scene of objects and their components, the
// behaviour messages (Awake, OnEnable, Start, Update, OnGUI, and any sent by name), Invoke and the
// frame clock. It runs the game's scripts as the engine would, with no renderer, physics or native
// code behind it. The host builds the scene from code and runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original)
        {
            return Instantiate(original, original.transform.position, original.transform.rotation);
        }

        /// <summary>
        /// Puts a copy of the object into the scene: its tag, active state and each of its components.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)", false) { tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var component in original.components.Skip(1))
            {
                copy.Attach(component.Copy());
            }
            copy.SetActive(original.activeSelf);
            copy.Join();
            return copy;
        }

        /// <summary>
        /// Takes an object out of the scene, at once or after t seconds of scaled time, and cancels
        /// its pending Invokes.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            var gameObject = obj as GameObject;
            if (gameObject == null)
            {
                return;
            }
            if (t > 0f)
            {
                Time.Schedule(t, null, null, () => Destroy(gameObject));
                return;
            }
            GameObject.scene.Remove(gameObject);
            gameObject.inScene = false;
            Time.pending.RemoveAll(p => p.owner != null && p.owner.gameObject == gameObject);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return GameObject.ActiveComponents<T>().FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene;
        public string tag = "Untagged";

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool join)
        {
            this.name = name;
            Attach(new Transform());
            if (join)
            {
                Join();
            }
        }

        /// <summary>
        /// Host side: an object kept out of the scene, to be instantiated. It gets no messages.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, false);
        }

        public bool activeSelf { get; private set; } = true;

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            Attach(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            if (activeSelf != value)
            {
                activeSelf = value;
                Wake();
            }
        }

        /// <summary>
        /// Calls the named method on each behaviour of an active object in the scene.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            if (inScene && activeSelf)
            {
                foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
                {
                    behaviour.Call(methodName, value);
                }
            }
        }

        public static GameObject Find(string name)
        {
            return Active.FirstOrDefault(g => g.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Active.FirstOrDefault(g => g.tag == tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Active.Where(g => g.tag == tag).ToArray();
        }

        internal static IEnumerable<GameObject> Active
        {
            get { return scene.Where(g => g.activeSelf); }
        }

        internal static IEnumerable<T> ActiveComponents<T>()
        {
            return Active.SelectMany(g => g.components).OfType<T>();
        }

        internal static void ClearScene()
        {
            scene.ForEach(g => g.inScene = false);
            scene.Clear();
            Time.pending.Clear();
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (inScene && activeSelf)
            {
                (component as MonoBehaviour)?.Wake();
            }
        }

        internal void Join()
        {
            scene.Add(this);
            inScene = true;
            Wake();
        }

        void Wake()
        {
            if (inScene && activeSelf)
            {
                foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
                {
                    behaviour.Wake();
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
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
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal bool awoken, started;

        /// <summary>
        /// Calls this behaviour's own parameterless method of that name after the given seconds of
        /// scaled time, also when its object has been set inactive in between.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            Time.Schedule(time, this, methodName, () => Call(methodName));
        }

        public bool IsInvoking(string methodName)
        {
            return Time.pending.Any(p => p.owner == this && p.method == methodName);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        internal bool Live
        {
            get { return gameObject.inScene && gameObject.activeSelf && enabled; }
        }

        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                Call("Awake");
            }
            if (enabled)
            {
                Call("OnEnable");
            }
        }

        /// <summary>
        /// Calls an instance method of the script by name, private or public, as the engine sends its
        /// messages. An exception is written to the log and the frame goes on, as in a player.
        /// </summary>
        internal void Call(string methodName, params object[] args)
        {
            var key = (GetType(), methodName, args.Length);
            if (!methods.TryGetValue(key, out var method))
            {
                method = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
                methods[key] = method;
            }
            try
            {
                method?.Invoke(this, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }

        internal override Component Copy()
        {
            var copy = (MonoBehaviour)base.Copy();
            copy.awoken = copy.started = false;
            return copy;
        }
    }

    public static class Time
    {
        internal static readonly List<(float due, MonoBehaviour owner, string method, Action action)> pending = new List<(float, MonoBehaviour, string, Action)>();
        public static float timeScale = 1f;
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }

        /// <summary>
        /// Host side: runs one frame that lasts the given seconds before timeScale: Start on each live
        /// behaviour not yet started, also those that another's Start creates, then Update, the
        /// Invokes that fall due, and OnGUI.
        /// </summary>
        public static void RunFrame(float seconds)
        {
            deltaTime = seconds * timeScale;
            time += deltaTime;
            MonoBehaviour unstarted;
            while ((unstarted = GameObject.ActiveComponents<MonoBehaviour>().FirstOrDefault(b => b.enabled && !b.started)) != null)
            {
                unstarted.started = true;
                unstarted.Call("Start");
            }
            var behaviours = GameObject.ActiveComponents<MonoBehaviour>().ToList();
            foreach (var behaviour in behaviours.Where(b => b.Live && b.started))
            {
                behaviour.Call("Update");
            }
            for (var due = Due(); due.action != null; due = Due())
            {
                pending.Remove(due);
                due.action();
            }
            foreach (var behaviour in behaviours.Where(b => b.Live && b.started))
            {
                behaviour.Call("OnGUI");
            }
        }

        internal static void Schedule(float delay, MonoBehaviour owner, string method, Action action)
        {
            pending.Add((time + delay, owner, method, action));
        }

        static (float due, MonoBehaviour owner, string method, Action action) Due()
        {
            return pending.Where(p => p.due <= time).OrderBy(p => p.due).FirstOrDefault();
        }
    }
}
