// A plain stand-in for the Unity engine: the members this game calls, and a frame loop (Engine) for the start
// and the tests. Nothing is drawn, and there is no physics.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public record struct Vector2(float x, float y) {
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
}

public record struct Vector3(float x, float y, float z) {
    public static Vector3 forward => new Vector3(0, 0, 1);
    public static Vector3 up => new Vector3(0, 1, 0);
    public static Vector3 right => new Vector3(1, 0, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);
    public static Vector3 operator /(Vector3 a, float k) => a * (1 / k);
    public float magnitude => MathF.Sqrt(Dot(this, this));
    internal static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
    internal static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
    public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
}

public record struct Quaternion(float x, float y, float z, float w) {
    public static Quaternion identity => new Quaternion(0, 0, 0, 1);
    static Quaternion Axis(float deg, Vector3 a) {
        float h = deg * MathF.PI / 360, s = MathF.Sin(h);
        return new Quaternion(a.x * s, a.y * s, a.z * s, MathF.Cos(h));
    }
    public static Quaternion Euler(float x, float y, float z) => Axis(y, Vector3.up) * Axis(x, Vector3.right) * Axis(z, Vector3.forward);
    internal Quaternion inverse => new Quaternion(-x, -y, -z, w);
    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
        a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
        a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
    public static Vector3 operator *(Quaternion q, Vector3 v) {
        var u = new Vector3(q.x, q.y, q.z);
        var t = Vector3.Cross(u, v) * 2;
        return v + t * q.w + Vector3.Cross(u, t);
    }
    public Vector3 eulerAngles {
        get {
            float sx = Math.Clamp(2 * (x * w - y * z), -1, 1);
            return new Vector3(Deg(MathF.Asin(sx)), Deg(MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
                Deg(MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));
        }
    }
    static float Deg(float rad) => (rad * 180 / MathF.PI % 360 + 360) % 360;
}

public static class Mathf {
    public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
    public static float LerpAngle(float a, float b, float t) {
        float d = ((b - a) % 360 + 360) % 360;
        return Lerp(a, a + (d > 180 ? d - 360 : d), t);
    }
}

public static class Time {
    internal static double now;
    public static float time => (float)now;
    public static float deltaTime { get; internal set; }
}

public static class Screen {
    /// <summary>
    /// This stub uses a fixed portrait size, unlike Unity, which reports the real screen.
    /// </summary>
    public static int width = 1080, height = 1920;
}

public static class Random {
    static System.Random r = new System.Random();
    public static int Range(int min, int max) => r.Next(min, max);
}

public static class Debug {
    public static void Log(object message) => Console.WriteLine(message);
}

public class Object {
    internal static List<Object> doomed = new List<Object>();
    public static implicit operator bool(Object o) => GameObject.all.Contains(o as GameObject ?? (o as Component)?.gameObject);
    /// <summary>
    /// Destroying a component does nothing in this stub, since only GameObjects leave the scene
    /// list at the end of a frame; Unity removes the component.
    /// </summary>
    public static void Destroy(Object o) => doomed.Add(o);
    /// <summary>
    /// The clone is always active and has Awake called even when the source is inactive, unlike
    /// Unity, whose clone keeps the source's active state.
    /// </summary>
    public static GameObject Instantiate(GameObject o, Vector3 position, Quaternion rotation) {
        var copy = new GameObject(o.name) { tag = o.tag };
        foreach(var c in o.components.Skip(1))
            copy.Add((Component)c.MemberwiseClone());
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        foreach(var c in copy.components)
            c.Call("Awake");
        return copy;
    }
    internal static IEnumerable<T> Active<T>() => GameObject.all.Where(g => g.active).SelectMany(g => g.components.OfType<T>());
    internal void Call(string method, params object[] args) =>
        GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
}

public class GameObject : Object {
    internal static List<GameObject> all = new List<GameObject>();
    internal List<Component> components = new List<Component>();
    internal bool active = true;
    public string name, tag;
    public Transform transform;
    public GameObject(string name) { this.name = name; transform = Add(new Transform()); all.Add(this); }
    internal T Add<T>(T c) where T : Component { c.gameObject = this; components.Add(c); return c; }
    public Rigidbody rigidbody => GetComponent<Rigidbody>();
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T AddComponent<T>() where T : Component, new() {
        var c = Add(new T());
        c.Call("Awake");
        return c;
    }
    public static GameObject Find(string name) => all.FirstOrDefault(g => g.active && g.name == name);
    public void SetActive(bool value) => active = value;
    /// <summary>
    /// A method that no component has is silently skipped here, unlike Unity, which logs an error
    /// when a message finds no receiver.
    /// </summary>
    public void SendMessage(string method, object value) {
        foreach(var c in components.ToList())
            c.Call(method, value);
    }
}

public class Component : Object {
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public Rigidbody rigidbody => gameObject.rigidbody;
    public string tag => gameObject.tag;
    public string name => gameObject.name;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Behaviour : Component {
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
    internal bool started;
}

public class Transform : Component {
    /// <summary>
    /// Position ignores the parent here, unlike Unity, where a child moves with its parent; only
    /// rotation is taken relative to the parent.
    /// </summary>
    public Vector3 position;
    public Transform parent;
    Quaternion local = Quaternion.identity;
    public Quaternion rotation {
        get => parent ? parent.rotation * local : local;
        set => local = parent ? parent.rotation.inverse * value : value;
    }
    public Vector3 eulerAngles => rotation.eulerAngles;
    public Vector3 forward => rotation * Vector3.forward;
    public Vector3 right => rotation * Vector3.right;
    public Vector3 up => rotation * Vector3.up;
    public void Rotate(float x, float y, float z) => local = local * Quaternion.Euler(x, y, z);
    public void LookAt(Transform target) {
        var d = target.position - position;
        rotation = Quaternion.Euler(MathF.Atan2(-d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * 180 / MathF.PI, MathF.Atan2(d.x, d.z) * 180 / MathF.PI, 0);
    }
}

public class Rigidbody : Component {
    public bool useGravity;
    public Vector3 force, torque;
    /// <summary>
    /// Forces and torques are only summed and never move the body, unlike Unity's physics, which
    /// applies them each step and then clears them.
    /// </summary>
    public void AddForce(Vector3 f) => force += f;
    public void AddTorque(float x, float y, float z) => torque += new Vector3(x, y, z);
}

public class Collider : Component {
    public bool enabled = true;
    public float radius;
}

public class Collision {
    public Transform transform;
}

public record struct Ray(Vector3 origin, Vector3 direction);

public struct RaycastHit {
    public Transform transform;
}

public class Camera : Behaviour {
    /// <summary>
    /// The first active camera counts as main here, with no check of the MainCamera tag that Unity
    /// uses.
    /// </summary>
    public static Camera main => Active<Camera>().FirstOrDefault();
    public Ray ScreenPointToRay(Vector3 p) {
        float k = MathF.Tan(MathF.PI / 6);
        var d = transform.rotation * new Vector3((p.x / Screen.width * 2 - 1) * k * Screen.width / Screen.height, (p.y / Screen.height * 2 - 1) * k, 1);
        return new Ray(transform.position, d / d.magnitude);
    }
}

public static class Physics {
    /// <summary>
    /// Every collider is tested as a sphere of its radius around its transform position, unlike
    /// Unity, which uses each collider's real shape.
    /// </summary>
    public static bool Raycast(Ray ray, out RaycastHit hit) {
        hit = default;
        float best = float.MaxValue;
        foreach(var c in Object.Active<Collider>()) {
            var l = c.transform.position - ray.origin;
            float t = Vector3.Dot(l, ray.direction), halfChord2 = c.radius * c.radius - Vector3.Dot(l, l) + t * t;
            if(!c.enabled || t <= 0 || halfChord2 < 0)
                continue;
            float near = t - MathF.Sqrt(halfChord2);
            if(near < best) {
                best = near;
                hit.transform = c.transform;
            }
        }
        return hit.transform;
    }
}

public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

public struct Touch {
    public TouchPhase phase;
    public Vector2 position;
}

public static class Input {
    internal static Touch[] touches = new Touch[0];
    public static int touchCount => touches.Length;
    public static Touch GetTouch(int i) => touches[i];
}

public record struct Rect(float x, float y, float width, float height);

public static class GUI {
    internal static Vector2? click;
    public static bool Button(Rect r, string text) =>
        click is Vector2 c && c.x >= r.x && c.x < r.x + r.width && c.y >= r.y && c.y < r.y + r.height;
}

public static class Engine {
    static int steps;
    static List<MonoBehaviour> Behaviours(bool started) => Object.Active<MonoBehaviour>().Where(b => b.enabled && b.started == started).ToList();
    static void Run(string method) {
        foreach(var b in Behaviours(true))
            b.Call(method);
    }
    public static void Frame(double length, Touch[] touches = null, Vector2? click = null) {
        Input.touches = touches ?? new Touch[0];
        GUI.click = click;
        Time.now += length;
        Time.deltaTime = (float)length;
        foreach(var b in Behaviours(false)) {
            b.started = true;
            b.Call("Start");
        }
        for(; steps < (int)(Time.now / 0.02 + 1e-6); steps++)
            Run("FixedUpdate");
        Run("Update");
        Run("LateUpdate");
        Run("OnGUI");
        foreach(var o in Object.doomed)
            GameObject.all.Remove(o as GameObject);
        Object.doomed.Clear();
    }
    public static void Reset() {
        GameObject.all.Clear();
        Object.doomed.Clear();
        Time.now = steps = 0;
    }
}
