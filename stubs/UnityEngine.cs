// A plain stand-in for the Unity engine, not Unity itself: only the members that src/ calls, and
// Scene.Frame, which plays one frame of the player loop for the host. No rendering, physics or sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public record struct Color(float r, float g, float b, float a);

    public record struct Color32(byte r, byte g, byte b, byte a)
    {
        public static implicit operator Color(Color32 c) => new(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        public static float time { get; internal set; }
    }

    public static class Input
    {
        /// <summary>
        /// A settable field here, unlike Unity, where mousePosition is read-only.
        /// </summary>
        public static Vector3 mousePosition;
    }

    public static class Application
    {
        public static event Action quitting;
        public static void Quit() => quitting?.Invoke();
    }

    public class Object
    {
        /// <summary>
        /// Removes the object at once, and only a GameObject. Unity destroys at the end of the
        /// frame and also removes components.
        /// </summary>
        public static void Destroy(Object obj) => Scene.Objects.Remove(obj as GameObject);
    }

    public class Transform
    {
        public Vector3 position;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform = new();
        internal readonly List<Component> components = new();
        public bool activeSelf { get; private set; } = true;

        public GameObject() => Scene.Objects.Add(this);
        public void SetActive(bool value) => activeSelf = value;
        public bool CompareTag(string tag) => this.tag == tag;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        // Calls the method of that name on every component, private ones too, as Unity does.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in components.ToList())
                c.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal void Call(string methodName, object value = null) =>
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, value == null ? null : new[] { value });
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        public void StartCoroutine(IEnumerator routine) => Scene.Resume(routine);
    }

    public class Collider2D : Component
    {
        public float radius = 0.5f;
    }

    public class SpriteRenderer : Component
    {
        public Color color = new(1, 1, 1, 1);
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying never turns false again here, unlike Unity, where it ends with the clip.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    // Orthographic: the screen's centre is the camera's position, 2 * orthographicSize world units high.
    public class Camera : Component
    {
        public float orthographicSize = 3;
        public int pixelWidth = 800, pixelHeight = 600;

        public static Camera main =>
            Scene.Objects.FirstOrDefault(g => g.activeSelf && g.CompareTag("MainCamera"))?.GetComponent<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float k = 2 * orthographicSize / pixelHeight;
            return transform.position + new Vector3((p.x - pixelWidth / 2f) * k, (p.y - pixelHeight / 2f) * k, p.z);
        }
    }

    // The player loop: the scene's objects, its coroutines and the colliders that touch.
    public static class Scene
    {
        public static readonly List<GameObject> Objects = new();
        static readonly List<(IEnumerator routine, float at)> routines = new();
        static readonly HashSet<(Collider2D, Collider2D)> touching = new();

        public static void Clear()
        {
            Objects.Clear();
            routines.Clear();
            touching.Clear();
            Time.time = 0;
        }

        // Runs a coroutine to its next yield and, unless it has ended, waits for when it may go on.
        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        static List<T> Active<T>() => Objects.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().ToList();

        public static void Frame(float deltaTime)
        {
            Time.time += deltaTime;
            foreach (var b in Active<MonoBehaviour>().Where(b => !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            var colliders = Active<Collider2D>();
            foreach (var a in colliders)
                foreach (var b in colliders.Where(b => b != a))
                {
                    var d = a.transform.position - b.transform.position;
                    bool now = d.x * d.x + d.y * d.y <= (a.radius + b.radius) * (a.radius + b.radius);
                    if (now ? touching.Add((a, b)) : touching.Remove((a, b)))
                        a.gameObject.SendMessage(now ? "OnTriggerEnter2D" : "OnTriggerExit2D", b);
                }
            foreach (var b in Active<MonoBehaviour>())
                b.Call("Update");
            foreach (var r in routines.Where(r => r.at <= Time.time).ToList())
            {
                routines.Remove(r);
                Resume(r.routine);
            }
        }
    }
}
