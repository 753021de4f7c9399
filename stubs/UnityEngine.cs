// Plain stand-in of the Unity engine: only the members that src/ and the console host call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool dead;

        public static implicit operator bool(Object o) => o != null && !o.dead;

        public static T Instantiate<T>(T original) where T : Component => Instantiate(original, original.transform.position, Quaternion.identity);

        // Clones the whole GameObject and wakes the clone.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Component
        {
            var from = original.gameObject;
            var go = new GameObject(from.name) { activeSelf = from.activeSelf };
            go.components = from.components.Select(c =>
            {
                // MemberwiseClone is shallow, and only gameObject is repointed, so a field that
                // points at another part of the original still points there. Unity redirects such
                // references to the clone's own parts.
                var copy = (Component)c.MemberwiseClone();
                copy.gameObject = go;
                copy.awoken = copy.started = false;
                return copy;
            }).ToList();
            go.transform.position = position;
            Engine.Wake(go);
            return (T)go.components[from.components.IndexOf(original)];
        }

        public static void Destroy(GameObject obj, float t = 0) => Engine.destroys.Add((obj, t));

        public static void DontDestroyOnLoad(GameObject target) => target.kept = true;
    }

    public class GameObject : Object
    {
        public string name;
        public bool activeSelf = true;
        internal bool kept;
        internal List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public Transform transform => (Transform)components[0];

        // Adds without waking: Awake runs once the scene is built.
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public void SetActive(bool value) => activeSelf = value;
        /// <summary>
        /// This also finds inactive objects, unlike Unity's GameObject.Find, which returns only
        /// active ones. The tests rely on this to reach hidden panels.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awoken, started;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message) => Console.WriteLine(message);

        internal void Call(string method, params object[] args) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)?.Invoke(this, args);
    }

    public class Transform : Component
    {
        public Vector3 position;
        // No hierarchy or draw order is kept.
        public void SetParent(Transform parent, bool worldPositionStays) { }
        public void SetAsLastSibling() { }
    }

    public class HideInInspector : Attribute { }
    public struct Quaternion { public static Quaternion identity; }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
        public static Vector2 operator -(Vector2 v) => new Vector2(-v.x, -v.y);
        public static float Dot(Vector2 a, Vector2 b) => a.x * b.x + a.y * b.y;
        public override string ToString() => $"({x:F1}, {y:F1})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public float sqrMagnitude => x * x + y * y + z * z;
        public static Vector3 Normalize(Vector3 v) => v.sqrMagnitude > 0 ? v * (1 / MathF.Sqrt(v.sqrMagnitude)) : v;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 v, float d) => new Vector3(v.x * d, v.y * d, v.z * d);
        public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
    }

    public static class Mathf { public static float Abs(float f) => Math.Abs(f); }

    public static class Random
    {
        static System.Random random = new();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new();
        /// <summary>
        /// Values live only in memory, unlike Unity, which saves them between runs. Here they carry
        /// over from one test to the next.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) => ints.GetValueOrDefault(key, defaultValue);
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Application { public static void OpenURL(string url) => Console.WriteLine("Open " + url); }

    // Set by the host; a press is down until the end of the next frame.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool[] held = new bool[3], down = new bool[3];
        public static bool GetMouseButton(int button) => held[button];
        public static bool GetMouseButtonDown(int button) => down[button];
    }

    public class Camera
    {
        public static Camera main = new();
        // 100 pixels a unit, from a camera at z -10.
        public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3(p.x / 100, p.y / 100, -10);
    }

    public class Rigidbody2D : Component
    {
        public bool isKinematic;
        public Vector2 velocity;
        /// <summary>
        /// The body moves at once; Unity moves it during the next physics step.
        /// </summary>
        public void MovePosition(Vector2 position) => transform.position = position;
    }

    public struct JointTranslationLimits2D { public float min, max; }
    public struct JointMotor2D { public float motorSpeed; }

    public class SliderJoint2D : Component
    {
        public JointTranslationLimits2D limits { get; set; }
        public JointMotor2D motor { get; set; }
        public float jointTranslation { get; set; }
    }

    public class PolygonCollider2D : Component { public Vector2[] points = new Vector2[0]; }

    public class Collision2D
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public struct RaycastHit2D { public Vector2 point; }

    public static class Physics2D
    {
        // Where the segment crosses the edges of live polygon colliders, nearest first.
        public static int LinecastNonAlloc(Vector2 start, Vector2 end, RaycastHit2D[] results)
        {
            var hits = new List<(float s, Vector2 point)>();
            float dx = end.x - start.x, dy = end.y - start.y;
            foreach (var c in Engine.Live<PolygonCollider2D>())
                for (int i = 0; i < c.points.Length; i++)
                {
                    Vector3 o = c.transform.position;
                    Vector2 a = o + c.points[i], b = o + c.points[(i + 1) % c.points.Length];
                    float ex = b.x - a.x, ey = b.y - a.y, den = dx * ey - dy * ex;
                    float s = ((a.x - start.x) * ey - (a.y - start.y) * ex) / den, u = ((a.x - start.x) * dy - (a.y - start.y) * dx) / den;
                    if (s >= 0 && s <= 1 && u >= 0 && u <= 1) hits.Add((s, new Vector2(start.x + s * dx, start.y + s * dy)));
                }
            hits = hits.OrderBy(h => h.s).Take(results.Length).ToList();
            for (int i = 0; i < hits.Count; i++) results[i].point = hits[i].point;
            return hits.Count;
        }
    }

    public static class Engine
    {
        const float deltaTime = 0.02f;
        public static List<GameObject> objects = new();
        internal static List<(GameObject obj, float t)> destroys = new();

        public static List<T> Live<T>() => objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToList();

        internal static void Wake(GameObject go)
        {
            foreach (var b in go.components.OfType<MonoBehaviour>().Where(b => !b.awoken))
            {
                b.awoken = true;
                b.Call("Awake");
            }
        }

        internal static void Kill(GameObject go)
        {
            go.dead = true;
            go.components.ForEach(c => c.dead = true);
            objects.Remove(go);
        }

        public static void Frame()
        {
            foreach (var b in Live<MonoBehaviour>().Where(b => !b.dead))
            {
                if (!b.started)
                {
                    b.started = true;
                    b.Call("Start");
                }
                b.Call("Update");
            }
            foreach (var rb in Live<Rigidbody2D>())
            {
                if (!rb.isKinematic) rb.velocity.y -= 9.81f * deltaTime;
                rb.transform.position += (Vector3)rb.velocity * deltaTime;
            }
            foreach (var j in Live<SliderJoint2D>())
                j.jointTranslation = Math.Clamp(j.jointTranslation + j.motor.motorSpeed * deltaTime, j.limits.min, j.limits.max);
            destroys = destroys.Select(d => (d.obj, d.t - deltaTime)).ToList();
            destroys.FindAll(d => d.t < 0).ForEach(d => Kill(d.obj));
            destroys.RemoveAll(d => d.t < 0);
            Array.Clear(Input.down);
        }

        // A contact that the host reports: both sides get their callback.
        public static void Contact(GameObject a, GameObject b)
        {
            foreach (var (self, other) in new[] { (a, b), (b, a) })
                self.components.OfType<MonoBehaviour>().ToList().ForEach(m => m.Call("OnCollisionEnter2D", new Collision2D { gameObject = other }));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; }

    public static class SceneManager
    {
        public static List<(string name, Action build)> scenes = new();
        static int active;

        public static Scene GetActiveScene() => new Scene { name = scenes[active].name };

        public static void LoadScene(string name) => LoadScene(scenes.FindIndex(s => s.name == name));

        public static void LoadScene(int index)
        {
            // The whole load happens inside this call: old objects die, the new scene is built and
            // woken, and GetActiveScene names it on return. Unity completes the load in the next
            // frame.
            Engine.objects.Where(o => !o.kept).ToList().ForEach(Engine.Kill);
            active = index;
            scenes[index].build();
            Engine.objects.ToList().ForEach(Engine.Wake);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
}
