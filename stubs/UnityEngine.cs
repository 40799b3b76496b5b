// A stand-in for the Unity engine, not the engine. It holds only the members that src/, the example
// and the tests call, and does the engine's part plainly: objects, components, keys, frames and
// coroutines. What a player would see or hear is printed as one line on standard output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum KeyCode { W, S, A, D, P, Escape }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 back => new Vector3(0, 0, -1);

        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
    }

    public class Object
    {
        public string name;
    }

    public class GameObject : Object
    {
        static readonly List<GameObject> all = new List<GameObject>();
        readonly List<Component> components = new List<Component>();
        public readonly Transform transform = new Transform();
        public bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
        }

        /// <summary>An active object of that name, or null.</summary>
        public static GameObject Find(string name) => all.FirstOrDefault(go => go.activeSelf && go.name == name);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            Console.WriteLine($"{name} {(value ? "shown" : "hidden")}");
        }

        /// <summary>The enabled scripts of the active objects, in the order the objects were made.</summary>
        internal static IEnumerable<MonoBehaviour> Running() =>
            all.ToList().SelectMany(go => go.components.OfType<MonoBehaviour>().Where(s => go.activeSelf && s.enabled));
    }

    public class Transform
    {
        public Vector3 position;
        public Vector3 eulerAngles;

        /// <summary>Moves along the object's own axes, turned by its rotation about the vertical axis.</summary>
        public void Translate(Vector3 v)
        {
            double yaw = eulerAngles.y * Math.PI / 180;
            position.x += (float)(v.x * Math.Cos(yaw) + v.z * Math.Sin(yaw));
            position.y += v.y;
            position.z += (float)(v.z * Math.Cos(yaw) - v.x * Math.Sin(yaw));
        }

        /// <summary>Turns about the vertical axis only; the scripts make no other turn.</summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) => eulerAngles.y += yAngle;
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly List<(IEnumerator routine, double due)> waiting = new List<(IEnumerator, double)>();

        /// <summary>Runs the routine at once up to its first yield; the frames resume it.</summary>
        public void StartCoroutine(IEnumerator routine) => Step(routine);

        static void Step(IEnumerator routine)
        {
            if (routine.MoveNext())
                waiting.Add((routine, Time.now + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        /// <summary>One frame: Update on each enabled script of each active object, then the coroutines due.</summary>
        public static void Frame(float deltaTime, params KeyCode[] held)
        {
            Time.deltaTime = deltaTime;
            Time.now += deltaTime;
            Input.before = Input.now;
            Input.now = new HashSet<KeyCode>(held);
            foreach (var script in GameObject.Running())
            {
                var update = script.GetType().GetMethod("Update", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                try { update?.Invoke(script, null); }
                catch (TargetInvocationException e) { Console.WriteLine($"{e.InnerException.GetType().Name}: {e.InnerException.Message}"); }
            }
            var due = waiting.Where(w => w.due <= Time.now + 1e-6).ToList();
            waiting.RemoveAll(due.Contains);
            foreach (var w in due) Step(w.routine);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float deltaTime;
        internal static double now;
    }

    public static class Input
    {
        internal static HashSet<KeyCode> now = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => now.Contains(key);
        public static bool GetKeyDown(KeyCode key) => now.Contains(key) && !before.Contains(key);
        public static bool GetKeyUp(KeyCode key) => before.Contains(key) && !now.Contains(key);
    }

    public class Animator : Behaviour { }

    public class Collider : Component { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play() => Console.WriteLine(clip == null ? $"{gameObject.name} plays" : $"{gameObject.name} plays {clip.name}");
    }

    public static class Application
    {
        public static void Quit()
        {
            Console.WriteLine("quit");
            Environment.Exit(0);
        }
    }

    public static class Screen
    {
        public static void SetResolution(int width, int height, bool fullscreen) =>
            Console.WriteLine($"resolution {width}x{height} {(fullscreen ? "fullscreen" : "windowed")}");
    }

    public class Display
    {
        public static readonly Display main = new Display();
        public int systemWidth = 1920, systemHeight = 1080;
    }
}

namespace UnityEngine.UI
{
    public class Toggle : Behaviour
    {
        public bool isOn;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Console.WriteLine($"load scene {sceneName}");
    }
}
