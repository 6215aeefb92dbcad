// A plain stand-in for the Unity engine, which is not here: only the members that the scripts and
// the example host call, with Unity's names and meanings, and a player loop (Engine.Frame) of its own.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool dead;

        public static implicit operator bool(Object o) => o is not null && !o.dead;

        public static void Destroy(Object obj, float t = 0) => Engine.destroys.Add((obj, Time.time + t));

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var g = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copy = new GameObject(g.name + "(Clone)") { tag = g.tag, activeSelf = g.activeSelf };
            foreach (var c in g.components.Skip(1))
            {
                // Each component is copied field by field, so fields pointing at the original
                // object or its components still point there, unlike Unity, which redirects such
                // references to the copy.
                var k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                copy.components.Add(k);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return (T)(original is GameObject ? copy : (Object)copy.GetComponent(original.GetType()));
        }

        public static Object FindObjectOfType(Type type) =>
            Engine.scene.Where(g => g.activeSelf).Select(g => g.GetComponent(type)).FirstOrDefault(c => c != null);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new();
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf { get; internal set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public static GameObject Find(string name) => Engine.scene.Find(g => g.activeSelf && g.name == name);
        public static GameObject FindWithTag(string tag) => Engine.scene.Find(g => g.activeSelf && g.tag == tag);

        public void SendMessage(string methodName, object value = null)
        {
            if (components.OfType<MonoBehaviour>().ToArray().Count(b => Engine.Call(b, methodName, value)) == 0)
                Console.WriteLine($"SendMessage {methodName} has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.tag == tag;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);
        public void StopAllCoroutines() => Engine.routines.RemoveAll(r => r.owner == this);
        public static void print(object message) => Console.WriteLine(message);
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        /// <summary>
        /// Transforms here have no parent, so local values are the world ones, unlike Unity, where
        /// they are relative to the parent.
        /// </summary>
        public Vector3 localPosition { get => position; set => position = value; }
        public Quaternion localRotation { get => rotation; set => rotation = value; }
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;
    }

    public class Collider : Component { }

    // No animation is drawn: each keeps the last name it was given.
    public class Animator : Behaviour
    {
        public string trigger;
        public void SetTrigger(string name) => trigger = name;
    }

    public class Animation : Behaviour
    {
        public string clip;
        public void Play(string name) => clip = name;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public static readonly Vector3 zero = new(0, 0, 0), up = new(0, 1, 0), left = new(-1, 0, 0), right = new(1, 0, 0), forward = new(0, 0, 1);
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }
        internal N.Vector3 v => new(x, y, z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.v + b.v);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.v - b.v);
        public static Vector3 operator *(Vector3 a, float d) => new(a.v * d);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp(t, 0, 1);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public struct Quaternion
    {
        const float Deg = MathF.PI / 180;
        internal N.Quaternion q;
        Quaternion(N.Quaternion q) => this.q = q;
        public static Quaternion identity => new(N.Quaternion.Identity);
        // Unity turns about z, then x, then y: roll, pitch, yaw.
        public static Quaternion Euler(float x, float y, float z) => new(N.Quaternion.CreateFromYawPitchRoll(y * Deg, x * Deg, z * Deg));
        public static Quaternion AngleAxis(float angle, Vector3 axis) => new(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis.v), angle * Deg));
        public static Quaternion operator *(Quaternion a, Quaternion b) => new(a.q * b.q);
        public static Vector3 operator *(Quaternion a, Vector3 b) => new(N.Vector3.Transform(b.v, a.q));
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    }

    public static class Time
    {
        public const float fixedDeltaTime = 0.02f;
        public static float timeScale = 1, time;
        /// <summary>
        /// deltaTime is a fixed 0.02 seconds scaled by timeScale, unlike Unity, where it is the
        /// measured length of the last frame.
        /// </summary>
        public static float deltaTime => fixedDeltaTime * timeScale;
    }

    public static class Screen
    {
        public static int width = 1920, height = 1080;
    }

    public enum KeyCode { E, H, K, Q, R, LeftShift, RightShift, LeftControl, RightControl, Mouse1 }

    public enum CursorLockMode { None, Locked }

    // The keyboard and mouse, set by the host: keys and buttons by name, axes by name.
    public static class Input
    {
        static readonly HashSet<string> held = new(), down = new();
        public static readonly Dictionary<string, float> axes = new();
        public static Vector2 mousePosition;

        public static void Hold(string key) { if (held.Add(key)) down.Add(key); }
        public static void Release(string key) => held.Remove(key);
        public static bool GetKey(KeyCode key) => held.Contains(key.ToString());
        public static bool GetKeyDown(KeyCode key) => down.Contains(key.ToString());
        public static bool GetButtonDown(string name) => down.Contains(name);
        /// <summary>
        /// An axis gives the number the host last set, with no smoothing, unlike Unity's keyboard
        /// axes.
        /// </summary>
        public static float GetAxis(string name) => axes.GetValueOrDefault(name);
        internal static void EndFrame() => down.Clear();
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new();
        public static int GetInt(string key) => ints.GetValueOrDefault(key);
        /// <summary>
        /// Values live only in memory, unlike Unity, which saves them to disk.
        /// </summary>
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Application
    {
        // No browser or store here.
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    // The player loop: one call to Frame runs one frame of Time.fixedDeltaTime, in Unity's order.
    public static class Engine
    {
        public static readonly List<GameObject> scene = new();
        internal static readonly List<(Object obj, float due)> destroys = new();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine, float due, int frame)> routines = new();
        static int frame;

        public static void Frame()
        {
            frame++;
            var live = scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray();
            bool Runs(MonoBehaviour b) => b && b.enabled && b.gameObject.activeSelf;
            foreach (var b in live.Where(b => Runs(b) && !b.started)) { b.started = true; Call(b, "Start"); }
            // FixedUpdate runs exactly once per frame here, unlike Unity, where it runs as many
            // times as fixed steps fit into the frame; this loop never calls Awake, OnEnable or
            // LateUpdate.
            foreach (var b in live) if (Runs(b)) Call(b, "FixedUpdate");
            foreach (var b in live) if (Runs(b)) Call(b, "Update");
            Time.time += Time.deltaTime;
            // A due time counts as reached within a small error of the summed frame times.
            bool Due(float due) => due <= Time.time + 1e-3f;
            foreach (var r in routines.ToArray().Where(r => r.frame < frame && Due(r.due)))
            {
                routines.Remove(r);
                if (r.owner) Step(r.owner, r.routine);
            }
            foreach (var d in destroys.ToArray().Where(d => Due(d.due)))
            {
                destroys.Remove(d);
                Kill(d.obj);
            }
            Input.EndFrame();
        }

        internal static void Kill(Object obj)
        {
            obj.dead = true;
            // A destroyed component stays in its object's list and GetComponent can still return
            // it, unlike Unity, which removes it.
            if (obj is GameObject g && scene.Remove(g)) g.components.ForEach(c => c.dead = true);
        }

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (routine.MoveNext())
                    routines.Add((owner, routine, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0), frame));
            }
            catch (Exception e) { Report(e); }
        }

        internal static bool Call(MonoBehaviour b, string method, object value = null)
        {
            var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return false;
            try { m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
            return true;
        }

        static void Report(Exception e) => Console.WriteLine($"{e.GetType().Name}: {e.Message}");
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The build settings' list of scenes, registered by the host.
        public static Action[] scenes;

        public static void LoadScene(int sceneBuildIndex)
        {
            Console.WriteLine($"LoadScene {sceneBuildIndex}");
            // The old scene is torn down and the new one built within this call, unlike Unity,
            // which finishes loading in the next frame.
            foreach (var g in Engine.scene.ToArray()) Engine.Kill(g);
            scenes[sceneBuildIndex]();
        }
    }
}
