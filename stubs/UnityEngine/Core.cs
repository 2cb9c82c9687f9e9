// Stand-in for the Unity engine: the scene, its objects and components, messages and the frame.
// There is no physics, rendering or sound; the host gives the input and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Object
    {
        public virtual string name { get; set; }

        public static Object Instantiate(Object original)
        {
            // In this stub the original must be a GameObject, unlike Unity, which also copies a
            // component and returns the copy.
            Transform from = ((GameObject)original).transform;
            return Instantiate(original, from.position, from.rotation);
        }

        /// <summary>Copies the object and its components, named as Unity names a clone.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.tag = source.tag;
            copy.active = source.active;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.components.AddRange(source.components.Select(c => c.CopyTo(copy)));
            return copy;
        }

        public static void Destroy(Object obj)
        {
            GameObject gone = (GameObject)obj;
            // Here the object leaves the scene at once and only a GameObject is accepted; Unity
            // delays destruction until after the current update and also destroys a single
            // component.
            GameObject.scene.Remove(gone);
            gone.transform.parent = null;
            foreach (Transform child in gone.transform.children.ToList())
            {
                Destroy(child.gameObject);
            }
        }

        /// <summary>The active objects of the given type.</summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            // Only GameObjects are searched, so a component type gives an empty array in this
            // stub, unlike Unity, which returns the active components of that type.
            return GameObject.scene.Where(o => o.active && type.IsInstanceOfType(o)).ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        private bool self = true;
        public string tag = "Untagged";
        public Transform transform = new Transform();

        public GameObject(string name)
        {
            this.name = name;
            transform.gameObject = this;
            scene.Add(this);
        }

        /// <summary>Active when its own flag and all its parents are; setting it sets its own flag.</summary>
        public bool active
        {
            get { return self && (transform.parent == null || transform.parent.gameObject.active); }
            set { self = value; }
        }

        /// <summary>An active object by name, or by a path "a/b/c" from "a" down its children.</summary>
        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            GameObject found = scene.FirstOrDefault(o => o.active && o.name == path[0]);
            for (int i = 1; found != null && i < path.Length; i++)
            {
                found = found.transform.children.Select(t => t.gameObject).FirstOrDefault(o => o.active && o.name == path[i]);
            }
            return found;
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        public Component GetComponent(string type)
        {
            return components.FirstOrDefault(c => c.GetType().Name == type);
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>Calls the method of that name on each script of the object, public or not.</summary>
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
            {
                received |= script.Call(methodName, value);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.Log("SendMessage " + methodName + " has no receiver!");
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public bool active { get { return gameObject.active; } set { gameObject.active = value; } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

        internal virtual Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        private Transform parentTransform;
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                parentTransform?.children.Add(this);
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) { Debug.Log(message); }

        /// <summary>Calls the method by name after the given seconds of scaled time.</summary>
        public void Invoke(string methodName, float time)
        {
            Engine.pending.Add(new Engine.Pending { owner = this, method = methodName, due = Time.time + time });
        }

        internal override Component CopyTo(GameObject owner)
        {
            MonoBehaviour copy = (MonoBehaviour)base.CopyTo(owner);
            copy.awoken = copy.started = false;
            return copy;
        }

        /// <summary>Runs the named method if the script has it; an IEnumerator result runs as a
        /// coroutine, and an exception is logged, as Unity logs it, and play goes on.</summary>
        internal bool Call(string methodName, object value)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
            {
                return false;
            }
            try
            {
                object result = method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
                if (result is IEnumerator routine)
                {
                    Engine.Resume(new Engine.Pending { owner = this, routine = routine });
                }
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
            return true;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>The frame loop and scene loading, which the host drives.</summary>
    public static class Engine
    {
        internal class Pending
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public float due;
        }

        internal static List<Pending> pending = new List<Pending>();
        internal static int levelToLoad = -1;

        /// <summary>Builds the scene of a level number; set by the host.</summary>
        public static Action<int> sceneBuilder;

        public static void Load(int level)
        {
            levelToLoad = -1;
            GameObject.scene.Clear();
            pending.Clear();
            Application.loadedLevel = level;
            sceneBuilder(level);
        }

        /// <summary>One frame of the given length: Awake, Start, Update, FixedUpdate, OnGUI, due
        /// Invoke calls and coroutines, then a requested scene load.</summary>
        public static void Frame(float step)
        {
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            GUI.labels.Clear();
            // Awake waits for the next frame here, while Unity calls it as an active object is
            // created or loaded.
            foreach (MonoBehaviour script in Scripts().Where(s => !s.awoken))
            {
                script.awoken = true;
                script.Call("Awake", null);
            }
            foreach (MonoBehaviour script in Scripts().Where(s => !s.started))
            {
                if (Live(script))
                {
                    script.started = true;
                    script.Call("Start", null);
                }
            }
            // Each runs once a frame in this order; Unity runs FixedUpdate on its own fixed step,
            // before Update, and may call OnGUI more than once a frame.
            foreach (string message in new[] { "Update", "FixedUpdate", "OnGUI" })
            {
                foreach (MonoBehaviour script in Scripts().Where(s => s.started))
                {
                    if (Live(script))
                    {
                        script.Call(message, null);
                    }
                }
            }
            foreach (Pending due in pending.Where(p => p.due <= Time.time).ToList())
            {
                pending.Remove(due);
                if (GameObject.scene.Contains(due.owner.gameObject))
                {
                    if (due.routine == null)
                    {
                        due.owner.Call(due.method, null);
                    }
                    else
                    {
                        Resume(due);
                    }
                }
            }
            if (levelToLoad >= 0)
            {
                Load(levelToLoad);
            }
        }

        internal static void Resume(Pending coroutine)
        {
            try
            {
                if (coroutine.routine.MoveNext())
                {
                    coroutine.due = Time.time + ((coroutine.routine.Current as WaitForSeconds)?.seconds ?? 0);
                    pending.Add(coroutine);
                }
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
        }

        private static List<MonoBehaviour> Scripts()
        {
            return GameObject.scene.Where(o => o.active).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        private static bool Live(MonoBehaviour script)
        {
            return script.enabled && script.gameObject.active && GameObject.scene.Contains(script.gameObject);
        }
    }
}
