// Stand-in for the Unity engine, which can't be had here: only the members the game's scripts
// call, and the small Engine class through which a host (the example) loads a scene, runs frames
// and passes on the mouse and keys. Nothing is drawn: each sound or particle played, object shown
// or hidden, level loaded, URL opened and quit is written out as one line.
// Positions are plain translations (a parent's scale does not reach its children), and the screen
// has 100 pixels to a unit, its centre under the main camera.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's side: the world of objects, the frame loop, the mouse and keys.
    /// </summary>
    public static class Engine
    {
        public static System.IO.TextWriter Out = Console.Out;
        /// <summary>Gets each level that Application.LoadLevel asks for, at the end of the frame.</summary>
        public static Action<object> LevelLoader;
        public static bool Quitting;
        public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();
        public static readonly List<GameObject> Objects = new List<GameObject>();

        internal static readonly List<Object> Doomed = new List<Object>();
        internal static object Level;
        internal static double Now;
        static readonly List<Routine> routines = new List<Routine>();
        static GameObject held;
        static bool muted;

        public static void Log(string line)
        {
            if (!muted) Out.WriteLine(line);
        }

        /// <summary>Unloads the scene and builds the next one; the building writes out nothing.</summary>
        public static void Load(Action build)
        {
            Objects.Clear();
            Doomed.Clear();
            routines.Clear();
            held = null;
            muted = true;
            try { build(); } finally { muted = false; }
        }

        /// <summary>Presses the mouse on an object; only an active one with a BoxCollider is hit.</summary>
        public static bool Press(GameObject target)
        {
            if (!target.activeInHierarchy || target.GetComponent<BoxCollider>() == null) return false;
            held = target;
            target.Broadcast("OnMouseDown", null);
            return true;
        }

        public static void Release()
        {
            held?.Broadcast("OnMouseUp", null);
            held = null;
        }

        /// <summary>
        /// One frame: the drag of a held mouse, the Starts due, the Updates (tweens among them), the
        /// due Invokes and coroutines, the deferred destroys, then a level load for the host.
        /// </summary>
        public static void Frame()
        {
            Now += Time.deltaTime;
            held?.Broadcast("OnMouseDrag", null);
            foreach (var b in Behaviours().Where(b => !b.started && b.Live))
            {
                b.started = true;
                b.Call("Start", null);
            }
            foreach (var b in Behaviours().Where(b => b.started)) if (b.Live) b.Call("Update", null);
            foreach (var r in routines.ToArray())
            {
                if (r.owner.destroyed) routines.Remove(r);
                else if (r.owner.gameObject.activeInHierarchy && Now >= r.due - 1e-6) Step(r);
            }
            foreach (var o in Doomed.ToArray())
            {
                if (o is Component c) c.gameObject.components.Remove(c);
                else Remove((GameObject)o);
                o.destroyed = true;
            }
            Doomed.Clear();
            var level = Level;
            Level = null;
            if (level != null) LevelLoader?.Invoke(level);
        }

        /// <summary>An Invoke or coroutine: its owner, its steps and when the next one is due.</summary>
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double due;
        }

        internal static void Start(MonoBehaviour owner, IEnumerator steps)
        {
            var r = new Routine { owner = owner, steps = steps };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            if (!r.steps.MoveNext()) routines.Remove(r);
            else r.due = Now + (r.steps.Current is WaitForSeconds w ? w.seconds : 0);
        }

        static MonoBehaviour[] Behaviours()
        {
            return Objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();
        }

        static void Remove(GameObject o)
        {
            foreach (var c in o.components) c.destroyed = true;
            foreach (var child in o.transform.children.ToArray()) Remove(child.gameObject);
            o.transform.parent = null;
            o.destroyed = true;
            Objects.Remove(o);
        }
    }

    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        /// <summary>Deferred to the end of the frame, as in the engine.</summary>
        public static void Destroy(Object obj)
        {
            Engine.Doomed.Add(obj);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;
        public string tag = "Untagged";
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.Objects.Add(this);
        }

        public bool activeSelf => active;

        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value != active) Engine.Log((value ? "shown " : "hidden ") + name);
            active = value;
        }

        /// <summary>Finds active objects only.</summary>
        public static GameObject Find(string name)
        {
            return Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        Component AddComponent(Type type)
        {
            foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(need.type.IsInstanceOfType)) AddComponent(need.type);
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SendMessage(string methodName, object value = null)
        {
            if (!Broadcast(methodName, value)) Engine.Log("SendMessage " + methodName + " has no receiver on " + name);
        }

        /// <summary>Calls the method on each live behaviour that has it; true if one had it.</summary>
        internal bool Broadcast(string methodName, object value)
        {
            bool received = false;
            foreach (var b in components.OfType<MonoBehaviour>().ToArray())
                if (b.Live && b.Call(methodName, value)) received = true;
            return received;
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
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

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

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            return children[index];
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;

        /// <summary>Only a live behaviour gets messages: enabled, on an active object, not destroyed.</summary>
        internal bool Live => enabled && !destroyed && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            StartCoroutine(After(methodName, time));
        }

        IEnumerator After(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Call(methodName, null);
        }

        /// <summary>Runs to the first yield now, then on in the frames.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Start(this, routine);
        }

        /// <summary>Calls a method of this script by name, as the engine's messages do.</summary>
        internal bool Call(string methodName, object value)
        {
            var method = GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static)
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
            if (method == null) return false;
            try
            {
                method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                // The engine writes out what a script throws and goes on with the frame.
                Engine.Log(GetType().Name + "." + methodName + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
            return true;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main => Engine.Objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position + new Vector3(position.x / 100, position.y / 100, position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var d = position - transform.position;
            return new Vector3(d.x * 100, d.y * 100, d.z);
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Engine.Log("sound " + name);
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class ParticleSystem : Component
    {
        public void Play()
        {
            Engine.Log("particles " + name);
        }
    }

    public class BoxCollider : Component
    {
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;

        public RequireComponent(Type type)
        {
            this.type = type;
        }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        // Equal within 1e-5, as in the engine.
        public static bool operator ==(Vector3 a, Vector3 b) => Distance(a, b) < 1e-5f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

        public static float Distance(Vector3 a, Vector3 b)
        {
            var d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public override bool Equals(object other) => other is Vector3 v && v == this;
        public override int GetHashCode() => 0;
        public override string ToString() => FormattableString.Invariant($"({x:0.###}, {y:0.###}, {z:0.###})");
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString() => FormattableString.Invariant($"({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})");
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>The top value is excluded.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Time
    {
        public static float deltaTime => 1f / 60;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static Vector3 mousePosition;

        public static bool GetKey(KeyCode key) => Engine.Keys.Contains(key);
    }

    public enum ScreenOrientation { LandscapeLeft }

    public static class Screen
    {
        public static ScreenOrientation orientation;
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class Application
    {
        public static void LoadLevel(int index) => Load(index);

        public static void LoadLevel(string name) => Load(name);

        /// <summary>The host gets the level at the end of the frame, so the caller's frame runs on.</summary>
        static void Load(object level)
        {
            Engine.Log("load level " + level);
            Engine.Level = level;
        }

        public static void Quit()
        {
            Engine.Log("quit");
            Engine.Quitting = true;
        }

        public static void OpenURL(string url)
        {
            Engine.Log("open " + url);
        }
    }
}
