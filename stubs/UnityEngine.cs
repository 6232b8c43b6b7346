// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.EventSystems): only the
// members that the scripts and the start use. Nothing is drawn; the scene is a list of objects, and
// Engine.Frame runs the engine's frame on them as the start asks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The engine's own part, driven by the start: the scene's objects and the frame.</summary>
    public static class Engine
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        static readonly List<GameObject> destroyed = new List<GameObject>();

        /// <summary>Empties the scene, as loading a new one does.</summary>
        public static void NewScene()
        {
            Objects.Clear();
            destroyed.Clear();
        }

        /// <summary>
        /// One frame: Start of each behaviour not yet started, then Update of each, on enabled behaviours
        /// of active objects; then the frame's Destroy calls take effect.
        /// </summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds;
            var scene = Objects.ToList();
            foreach (var behaviour in Running(scene).Where(b => !b.started).ToList())
            {
                behaviour.started = true;
                Call(behaviour, "Start", null);
            }
            foreach (var behaviour in Running(scene))
            {
                Call(behaviour, "Update", null);
            }
            foreach (var gameObject in destroyed)
            {
                Remove(gameObject);
            }
            destroyed.Clear();
        }

        static IEnumerable<MonoBehaviour> Running(List<GameObject> scene)
        {
            return scene.SelectMany(o => o.components.OfType<MonoBehaviour>())
                .Where(b => b.enabled && b.gameObject.activeInHierarchy);
        }

        /// <summary>
        /// Calls a method of a script by name, whatever its access; an exception is written to the log
        /// and the game goes on, as in the engine. False when the script has no such method.
        /// </summary>
        internal static bool Call(MonoBehaviour behaviour, string method, object value)
        {
            var found = behaviour.GetType().GetMethod(method,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (found == null) return false;
            try
            {
                found.Invoke(behaviour, found.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
            return true;
        }

        internal static void Destroy(GameObject gameObject)
        {
            destroyed.Add(gameObject);
        }

        static void Remove(GameObject gameObject)
        {
            foreach (Transform child in gameObject.transform.children.ToList())
            {
                Remove(child.gameObject);
            }
            Objects.Remove(gameObject);
            gameObject.transform.SetParent(null);
        }
    }

    public class Object
    {
        public string name { get; set; }

        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject) Engine.Destroy(gameObject);
        }

        /// <summary>Copies a game object with copies of its components into the scene.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var source = original as GameObject;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.transform.position = source.transform.position;
            foreach (var component in source.components.Where(c => !(c is Transform)))
            {
                copy.Add(component.Copy());
            }
            return copy as T;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public string tag { get; set; }
        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }
        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>A new object is in the scene until it is destroyed.</summary>
        public GameObject(string name)
        {
            this.name = name;
            tag = "Untagged";
            transform = Add(new Transform());
            Engine.Objects.Add(this);
        }

        public static GameObject Find(string name)
        {
            return Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return Add(new T());
        }

        internal T Add<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour) Engine.Call(behaviour, "Awake", null);
            return component;
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        /// <summary>Calls the method on each script of the object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                received |= Engine.Call(behaviour, methodName, value);
            }
            if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Copy()
        {
            var copy = (Component)MemberwiseClone();
            if (copy is MonoBehaviour behaviour) behaviour.started = false;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    /// <summary>Position is the world position; children are listed in the order they were set.</summary>
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position { get; set; }
        public Transform parent { get; private set; }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            parent?.children.Add(this);
        }

        public IEnumerator GetEnumerator()
        {
            return children.GetEnumerator();
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString() { return $"({x:0.00}, {y:0.00}, {z:0.00})"; }
    }

    public struct Rect { }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }

        public static Color white { get { return new Color(1, 1, 1); } }

        public override string ToString() { return $"RGBA({r:0.00}, {g:0.00}, {b:0.00}, {a:0.00})"; }
    }

    /// <summary>A placeholder that carries only its name.</summary>
    public class Sprite : Object { }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Rigidbody2D : Component { }

    /// <summary>Nothing is drawn, so playing and stopping show nothing.</summary>
    public class ParticleSystem : Component
    {
        public void Play() { }
        public void Stop() { }
    }

    /// <summary>Nothing is played; the game turns the source on and off.</summary>
    public class AudioSource : Behaviour { }

    public class Canvas : Behaviour { }

    /// <summary>The scene's camera: a screen of 1080 x 1920 pixels, orthographic size 5 at the origin.</summary>
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { return Engine.Objects.FirstOrDefault(o => o.tag == "MainCamera")?.GetComponent<Camera>(); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return new Vector3((position.x / 1080 - 0.5f) * 5.625f, (position.y / 1920 - 0.5f) * 10, position.z);
        }
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public enum TouchPhase { Moved, Stationary }

    public struct Touch
    {
        public int fingerId;
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>The touches of the current frame, set by the start.</summary>
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    /// <summary>Saved settings, kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) { return values.TryGetValue(key, out var v) && v is int i ? i : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key) { return values.TryGetValue(key, out var v) && v is string s ? s : ""; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Application
    {
        public static string bundleIdentifier = "com.example.game";
        /// <summary>Set by Quit; the start ends its run when it is.</summary>
        public static bool hasQuit;

        public static void OpenURL(string url) { Console.WriteLine("open " + url); }

        public static void Quit()
        {
            Console.WriteLine("quit");
            hasQuit = true;
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>min included, max left out.</summary>
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    /// <summary>The player's log is standard error.</summary>
    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>The start's touches fall on the play area; its UI events come as commands.</summary>
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current;

        void Awake() { current = this; }

        public bool IsPointerOverGameObject(int pointerId) { return false; }
    }
}
