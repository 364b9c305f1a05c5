// Stand-in for the Unity engine, which can't run here: a scene of GameObjects, templates (prefabs),
// the behaviour lifecycle run by frames, input messages, scenes by name, PlayerPrefs in memory and
// data-only components. Only the members that the game's scripts call, and the host's part (Engine).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The host's part: what the engine does between the scripts' calls.</summary>
    public static class Engine
    {
        /// <summary>The objects in the scene, children included; templates are not among them.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        /// <summary>Builds the named scene's objects after Application.LoadLevel has cleared the old ones.</summary>
        public static Action<string> loadScene;
        internal static readonly List<(MonoBehaviour target, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();

        /// <summary>A template (prefab): an object kept out of the scene for Instantiate.</summary>
        public static GameObject Template(string name)
        {
            var template = new GameObject(name);
            template.SetScene(false);
            return template;
        }

        /// <summary>The key counts as pressed in the next frame.</summary>
        public static void Press(KeyCode key) => Input.down.Add(key);

        /// <summary>One frame: Time advances by step, pending Starts run, then Updates, then due Invokes.</summary>
        public static void Frame(float step)
        {
            Time.deltaTime = step;
            Time.time += step;
            foreach (var b in Behaviours().Where(b => !b.started))
                if (b.Running) { b.started = true; b.Call("Start"); }
            foreach (var b in Behaviours().Where(b => b.started))
                if (b.Running) b.Call("Update");
            foreach (var due in invokes.Where(i => i.at <= Time.time).ToList())
            {
                invokes.Remove(due);
                if (due.target) due.target.Call(due.method);
            }
            Input.down.Clear();
        }

        /// <summary>A new start of the program: every object, kept ones too, is removed.</summary>
        public static void Reset()
        {
            foreach (var o in objects.ToList()) Object.Destroy(o);
            invokes.Clear();
        }

        static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
    }

    public class Object
    {
        public string name;
        internal bool destroyed;

        internal virtual bool Alive => !destroyed;

        public static implicit operator bool(Object o) => o != null && o.Alive;

        /// <summary>
        /// Gives only the name; Unity's Object.ToString adds the type in parentheses.
        /// </summary>
        public override string ToString() => name;

        internal Object Clone() => (Object)MemberwiseClone();

        /// <summary>Copies the object with its children and their components; references inside the copy point at the copy.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            var root = original as GameObject ?? (original as Component).gameObject;
            var copy = root.Copy(map);
            foreach (var c in map.Values.OfType<Component>())
                for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object v && map.TryGetValue(v, out var mapped)) f.SetValue(c, mapped);
            copy.transform.parentField = null;
            copy.name = root.name + "(Clone)";
            // The rotation argument is not used; Unity applies it to the copy.
            copy.transform.position = position;
            copy.SetScene(true);
            if (copy.activeSelf) copy.Activate(true);
            return (T)map[original];
        }

        public static void Destroy(GameObject obj)
        {
            // Destroys at once and calls no OnDestroy; Unity waits until the end of the current
            // frame and calls OnDestroy.
            if (!obj) return;
            if (obj.inScene && obj.activeInHierarchy) obj.Activate(false);
            obj.transform.parent?.children.Remove(obj.transform);
            obj.SetScene(false);
            obj.Kill();
        }

        public static void DontDestroyOnLoad(GameObject obj) => obj.keep = true;
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool inScene, keep;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            SetScene(true);
        }

        public Transform transform => (Transform)components[0];
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.activeInHierarchy);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Adds a component; a behaviour on an active object in the scene gets Awake and OnEnable.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (inScene && activeInHierarchy) (c as MonoBehaviour)?.Enable();
            return c;
        }

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (inScene && was != activeInHierarchy) Activate(value);
        }

        /// <summary>Calls the named method, public or not, on the object's behaviours.</summary>
        public void SendMessage(string methodName)
        {
            // Does nothing when no behaviour has the method; Unity's default logs an error when a
            // message has no receiver.
            if (!this) return;
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) b.Call(methodName);
        }

        internal void Activate(bool on)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
                if (on) b.Enable(); else b.Call("OnDisable");
            foreach (var child in transform.children.ToList())
                if (child.gameObject.activeSelf) child.gameObject.Activate(on);
        }

        internal void SetScene(bool inScene)
        {
            if (this.inScene != inScene)
            {
                this.inScene = inScene;
                if (inScene) Engine.objects.Add(this); else Engine.objects.Remove(this);
            }
            foreach (var child in transform.children) child.gameObject.SetScene(inScene);
        }

        internal void Kill()
        {
            destroyed = true;
            foreach (var child in transform.children) child.gameObject.Kill();
        }

        internal GameObject Copy(Dictionary<Object, Object> map)
        {
            var copy = (GameObject)Clone();
            map[this] = copy;
            copy.components = components.ConvertAll(c =>
            {
                var k = (Component)c.Clone();
                k.gameObject = copy;
                if (k is MonoBehaviour b) b.awoken = b.started = false;
                map[c] = k;
                return k;
            });
            copy.transform.children = transform.children.ConvertAll(t => t.gameObject.Copy(map).transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        internal override bool Alive => gameObject;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal Transform parentField;
        internal List<Transform> children = new List<Transform>();

        /// <summary>A child follows its parent into the scene or out of it (into a template).</summary>
        public Transform parent
        {
            get => parentField;
            set
            {
                parentField?.children.Remove(this);
                parentField = value;
                // A null parent throws here, while Unity moves the object to the scene root.
                value.children.Add(this);
                gameObject.SetScene(value.gameObject.inScene);
            }
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;
        internal bool Running => this && gameObject.activeInHierarchy;

        internal void Enable()
        {
            if (!awoken) { awoken = true; Call("Awake"); }
            Call("OnEnable");
        }

        internal void Call(string method) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(this, null);

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));

        public static void print(object message) => Debug.Log(message);
    }

    public class SpriteRenderer : Component { public Sprite sprite; public Color color = Color.white; public bool enabled = true; }
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        /// <summary>Unit mass: an impulse adds to the velocity.</summary>
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            // ForceMode2D.Force is ignored here; Unity applies it over time, scaled by mass.
            if (mode == ForceMode2D.Impulse) velocity = velocity + force;
        }
    }
    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// No sound is made and isPlaying never turns false; in Unity it clears when the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void PlayOneShot(AudioClip clip) => isPlaying = true;
    }
    public class Animator : Component
    {
        public string lastTrigger;
        public void SetTrigger(string name) => lastTrigger = name;
    }
    public class CanvasGroup : Component { public float alpha = 1; }

    /// <summary>Art and sound are not part of the project: these are named objects with no content.</summary>
    public class Sprite : Object { }
    public class Texture : Object { }
    public class AudioClip : Object { }

    public enum ForceMode2D { Force, Impulse }
    public enum KeyCode { Space }
    public enum RuntimePlatform { WindowsPlayer, OSXPlayer, LinuxPlayer, Android, IPhonePlayer }

    public static class Application
    {
        public static string loadedLevelName;
        /// <summary>The web build's page address; empty elsewhere.</summary>
        public static string absoluteURL = "";
        public static bool quitRequested;
        public static RuntimePlatform platform => OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer
            : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;

        public static void LoadLevel(string name)
        {
            foreach (var o in Engine.objects.Where(o => o.transform.parent == null && !o.keep).ToList()) Object.Destroy(o);
            loadedLevelName = name;
            Engine.loadScene?.Invoke(name);
        }

        public static void Quit() => quitRequested = true;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        /// <summary>
        /// Values live only in memory for this run; Unity writes them to disk.
        /// </summary>
        public static void Save() { }
        public static void DeleteAll() => ints.Clear();
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public static class Time { public static float deltaTime, time; }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Mathf { public static float Ceil(float f) => (float)Math.Ceiling(f); }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3();
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        /// <summary>
        /// Prints every digit; Unity rounds each component to a fixed number of decimals.
        /// </summary>
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public struct Quaternion { public static Quaternion identity => new Quaternion(); }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color black => new Color(0, 0, 0);
        public static Color white => new Color(1, 1, 1);
        public static Color yellow => new Color(1, 0.92f, 0.016f);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
    public class Image : Component { public Sprite sprite; }
    public class RawImage : Component { public Texture texture; public Color color = Color.white; }
}

namespace UnityEngine.EventSystems
{
    public class EventTrigger : Component { }
}
