// A plain stand-in for Unity: what src/ calls, and what example/Level.cs needs to drive it.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum KeyCode { A, D, W, X }

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
        public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public static class Input
    {
        public static Dictionary<string, float> axes = new();
        public static HashSet<KeyCode> keys = new();
        public static float GetAxis(string name) => axes.GetValueOrDefault(name);
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
    }

    /// <summary>
    /// This stub removes a GameObject at once and ignores a component, since the as-cast gives
    /// null; Unity defers destruction to the end of the frame and can destroy a single component.
    /// </summary>
    public class Object { public static void Destroy(Object o) => Engine.objects.Remove(o as GameObject); }

    public class GameObject : Object
    {
        public string tag;
        public Transform transform;
        internal List<Component> parts = new();
        public GameObject() { transform = AddComponent<Transform>(); Engine.objects.Add(this); }
        public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; parts.Add(c); return c; }
        public T GetComponent<T>() => parts.OfType<T>().FirstOrDefault();
        public void Hit(GameObject other) => parts.ForEach(c => Engine.Call(c, "OnCollisionEnter", new Collision(other)));
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component { public Vector3 position, localScale = new(1, 1, 1); }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public void AddForce(Vector3 force) => velocity += force * Engine.step;
    }

    public record Collision(GameObject gameObject);

    public record WaitForSeconds(float seconds);

    public class MonoBehaviour : Component
    {
        internal bool started;
        internal List<(IEnumerator run, int frame)> runs = new();
        // Runs to the next wait, and books the frame that ends it.
        public void StartCoroutine(IEnumerator run)
        {
            // Only WaitForSeconds yields work here; a yield of null, which Unity reads as one
            // frame, throws InvalidCastException. Waits round to whole frames: 0.5 s books 25
            // frames.
            if (run.MoveNext()) runs.Add((run, Engine.frame + (int)(((WaitForSeconds)run.Current).seconds / Engine.step + .5f)));
        }
    }

    public static class Engine
    {
        public const float step = 0.02f;
        public static int frame;
        public static List<GameObject> objects = new();

        /// <summary>
        /// Only non-public methods are found, whereas Unity calls Start or Update whatever their
        /// access.
        /// </summary>
        internal static void Call(Component c, string name, params object[] args) =>
            c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(c, args);

        // One step: Start for new scripts, FixedUpdate, bodies move, Update, coroutines due.
        public static void Frame()
        {
            var scripts = objects.SelectMany(o => o.parts).OfType<MonoBehaviour>().ToList();
            foreach (var b in scripts) if (!b.started) { b.started = true; Call(b, "Start"); }
            foreach (var b in scripts) Call(b, "FixedUpdate");
            // Bodies just move by velocity here, with no gravity or collisions, unlike Unity's
            // defaults.
            foreach (var r in objects.SelectMany(o => o.parts).OfType<Rigidbody>()) r.transform.position += r.velocity * step;
            foreach (var b in scripts) Call(b, "Update");
            foreach (var b in scripts)
                foreach (var r in b.runs.Where(r => r.frame <= frame).ToList()) { b.runs.Remove(r); b.StartCoroutine(r.run); }
            frame++;
            Input.keys.Clear();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string name;
        public static void LoadScene(string scene) { name = scene; Engine.objects.Clear(); }
    }
}

namespace UnityEngine.UI
{
    public class Button : Component { public ClickEvent onClick = new(); }

    public class ClickEvent
    {
        System.Action calls;
        public void AddListener(System.Action call) => calls += call;
        /// <summary>
        /// With no listener this throws NullReferenceException; a UnityEvent would do nothing.
        /// </summary>
        public void Invoke() => calls();
    }
}
