// Stand-in for the Unity engine (UnityEngine), which these machines do not have and which is not
// rebuilt: only the members that the game's scripts call, and SceneLoop, the smallest frame loop
// that runs them as Unity would. No rendering, physics, sound or saving to disk.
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
        internal bool destroyed;

        /// <summary>False once destroyed, as in Unity.</summary>
        public static implicit operator bool(Object exists) => exists != null && !exists.destroyed;

        /// <summary>
        /// Only the name, tag and active state are copied, and the clone keeps the plain name;
        /// Unity also copies the components and children and appends (Clone) to the name.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            return copy;
        }

        /// <summary>
        /// Takes effect at once here, while Unity waits until the end of the current frame; only a
        /// GameObject is removed from the loop's list.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            SceneLoop.objects.Remove(obj as GameObject);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            SceneLoop.objects.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        /// <summary>
        /// Only the object's own flag changes: unlike Unity, no OnEnable or OnDisable runs, and a
        /// parent's state is never considered.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public bool CompareTag(string tag) => this.tag == tag;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        internal IEnumerable<MonoBehaviour> behaviours => components.OfType<MonoBehaviour>();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            SceneLoop.Run(this, routine);
            return new Coroutine { routine = routine };
        }

        public void StopCoroutine(Coroutine coroutine) => SceneLoop.Stop(coroutine.routine);
    }

    public class Coroutine
    {
        internal IEnumerator routine;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Transform parent { get; private set; }
        /// <summary>The direction it faces, set by LookAt.</summary>
        public Vector3 forward { get; private set; } = new Vector3(0, 0, 1);
        public void SetParent(Transform parent) => this.parent = parent;
        public void LookAt(Transform target) => forward = (target.position - position).normalized;
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : default;
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    public enum ForceMode { Impulse }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public Vector3 velocity;
        /// <summary>An impulse changes the velocity by force / mass; there is no other mode here.</summary>
        public void AddForce(Vector3 force, ForceMode mode) => velocity = velocity + force * (1 / mass);
    }

    public class Collision
    {
        public Collision(GameObject gameObject) { this.gameObject = gameObject; }
        public GameObject gameObject { get; }
    }

    public class Collider : Component { }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public float pitch = 1;
        /// <summary>Plays nothing: there is no sound device.</summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }

    /// <summary>Kept in memory only.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();
        public static int Range(int min, int max) => source.Next(min, max);
        public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public static class Time
    {
        public static float time { get; internal set; }
    }

    /// <summary>
    /// The frame loop: each active GameObject's MonoBehaviours get Awake and Start once before
    /// their first frame, then FixedUpdate and Update every frame; coroutines resume once their
    /// WaitForSeconds has passed, and end with their object's destruction or deactivation.
    /// </summary>
    public static class SceneLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float resumeAt)> coroutines =
            new List<(MonoBehaviour, IEnumerator, float)>();

        /// <summary>Empties the scene and sets Time.time back to 0.</summary>
        public static void Clear()
        {
            objects.Clear();
            coroutines.Clear();
            Time.time = 0;
        }

        /// <summary>Advances the scene by one frame that lasts the given seconds.</summary>
        public static void Frame(float seconds)
        {
            // Awake waits for the next Frame here, while Unity calls it as soon as a script is
            // added to an active object.
            var fresh = Live().Where(b => !b.started).ToList();
            fresh.ForEach(b => b.started = true);
            fresh.ForEach(b => Call(b, "Awake"));
            fresh.ForEach(b => Call(b, "Start"));
            Time.time += seconds;
            // FixedUpdate runs once per frame whatever the frame's length, while Unity runs it on
            // its own fixed timestep, zero or more times per frame.
            Live().ForEach(b => Call(b, "FixedUpdate"));
            Live().ForEach(b => Call(b, "Update"));
            foreach (var c in coroutines.ToList())
            {
                if (Alive(c.owner) && Time.time < c.resumeAt)
                    continue;
                coroutines.Remove(c);
                if (Alive(c.owner))
                    Run(c.owner, c.routine);
            }
        }

        internal static void Run(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                coroutines.Add((owner, routine, Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
        }

        internal static void Stop(IEnumerator routine) => coroutines.RemoveAll(c => c.routine == routine);

        static bool Alive(MonoBehaviour b) => b.gameObject.activeSelf && !b.gameObject.destroyed;
        static List<MonoBehaviour> Live() => objects.SelectMany(o => o.behaviours).Where(Alive).ToList();

        static void Call(MonoBehaviour b, string method)
        {
            if (Alive(b))
                b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(b, null);
        }
    }
}
