// A plain stand-in for the Unity engine, not the engine: the members that src/ calls, and
// Engine.Step, the frame. No hierarchy, rendering or physics but gravity and sphere triggers.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;
public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 forward => new Vector3(0, 0, 1);
    public static Vector3 up => new Vector3(0, 1, 0);
    public static Vector3 right => new Vector3(1, 0, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Quaternion
{
    public float x, y, z, w;
    public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

    static Quaternion Axis(Vector3 axis, float degrees)
    {
        float half = degrees * (float)System.Math.PI / 360, s = (float)System.Math.Sin(half);
        return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)System.Math.Cos(half));
    }

    // Turns about z, then x, then y, as the engine does.
    public static Quaternion Euler(float x, float y, float z) =>
        Axis(Vector3.up, y) * Axis(Vector3.right, x) * Axis(Vector3.forward, z);

    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
        a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
        a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
        a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
        a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        var turned = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
        return new Vector3(turned.x, turned.y, turned.z);
    }
}

public enum KeyCode { W, S, A, D, Q, E, F, R, Space, LeftShift, LeftArrow, RightArrow }

public static class Time
{
    public static float deltaTime;
}

public static class Debug
{
    public static void Log(object message) => System.Console.WriteLine(message);
}

public static class Input
{
    internal static HashSet<KeyCode> held = new(), last = new();
    public static bool GetKey(KeyCode key) => held.Contains(key);
    public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !last.Contains(key);
    /// <summary>
    /// This gives -1, 0 or 1 at once from W and S alone, where Unity's default Vertical axis also
    /// reads the up and down arrows and eases toward its value.
    /// </summary>
    public static float GetAxis(string axisName) =>
        axisName == "Vertical" ? (GetKey(KeyCode.W) ? 1 : 0) - (GetKey(KeyCode.S) ? 1 : 0) : 0;
}

public static class Random
{
    static readonly System.Random random = new();
    // max is left out, also when it lies below min.
    public static int Range(int min, int max) => min + System.Math.Sign(max - min) * random.Next(System.Math.Abs(max - min));
    /// <summary>
    /// This never returns max, unlike Unity, whose float Range includes both ends.
    /// </summary>
    public static float Range(float min, float max) => min + (max - min) * random.NextSingle();
}

public class Object
{
    public string name;

    /// <summary>
    /// This removes the object at once, where Unity destroys it only after the current frame's
    /// updates.
    /// </summary>
    public static void Destroy(GameObject obj) => Engine.live.Remove(obj);

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name) { tag = original.tag };
        // The copy keeps the original's name, where Unity adds "(Clone)". Each component is a
        // shallow copy, so a field that points at one of the prefab's components still points
        // there, unlike Unity, which remaps such references to the copy's own components.
        copy.components = original.components.Select(c => c.CopyTo(copy)).ToList();
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        return copy;
    }
}

public class ScriptableObject : Object { }

public class Texture2D : Object { }

// A GameObject made as a prefab stays out of the scene until it is instantiated.
public class GameObject : Object
{
    public string tag = "Untagged";
    internal List<Component> components = new();
    public Transform transform => GetComponent<Transform>();

    public GameObject(string name, bool prefab = false)
    {
        this.name = name;
        AddComponent<Transform>();
        if (!prefab) Engine.live.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    internal Component CopyTo(GameObject owner)
    {
        var copy = (Component)MemberwiseClone();
        copy.gameObject = owner;
        return copy;
    }
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation = new Quaternion(0, 0, 0, 1);
    public Vector3 forward => rotation * Vector3.forward;
    public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
    public void Translate(Vector3 translation) => position = position + rotation * translation;
}

public class Rigidbody : Component
{
    public bool useGravity = true;
    internal Vector3 velocity;
}

public class Collider : Component
{
    /// <summary>
    /// Unity's base Collider has no radius; here every collider is a sphere trigger of this radius.
    /// </summary>
    public float radius = 0.5f;
    public Rigidbody attachedRigidbody => gameObject.GetComponent<Rigidbody>();
}

public class MonoBehaviour : Component
{
    internal bool started;

    public void InvokeRepeating(string methodName, float time, float repeatRate) =>
        Engine.invokes.Add((this, methodName, Engine.time + time, repeatRate));

    internal void Send(string message, params object[] args) =>
        GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
}

// The engine's frame, which the example and the tests call.
public static class Engine
{
    public static readonly List<GameObject> live = new();
    internal static List<(MonoBehaviour behaviour, string method, float next, float rate)> invokes = new();
    internal static float time;
    static readonly HashSet<(Collider, Collider)> touching = new();

    public static void Clear()
    {
        live.Clear();
        invokes.Clear();
        touching.Clear();
        Input.held.Clear();
        time = 0;
    }

    static List<T> All<T>() => live.SelectMany(o => o.components.OfType<T>()).ToList();

    public static void Step(float deltaTime, params KeyCode[] keys)
    {
        Time.deltaTime = deltaTime;
        time += deltaTime;
        Input.last = Input.held;
        Input.held = new HashSet<KeyCode>(keys);
        foreach (var behaviour in All<MonoBehaviour>().Where(b => live.Contains(b.gameObject)))
        {
            if (!behaviour.started)
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            behaviour.Send("Update");
        }
        for (int i = 0; i < invokes.Count; i++)
        {
            var invoke = invokes[i];
            if (time < invoke.next || !live.Contains(invoke.behaviour.gameObject)) continue;
            invokes[i] = (invoke.behaviour, invoke.method, invoke.next + invoke.rate, invoke.rate);
            invoke.behaviour.Send(invoke.method);
        }
        foreach (var body in All<Rigidbody>())
        {
            if (body.useGravity) body.velocity.y -= 9.81f * deltaTime;
            body.transform.position = body.transform.position + body.velocity * deltaTime;
        }
        var colliders = All<Collider>();
        foreach (var a in colliders)
        {
            foreach (var b in colliders.Skip(colliders.IndexOf(a) + 1))
            {
                var d = a.transform.position + b.transform.position * -1;
                bool near = d.x * d.x + d.y * d.y + d.z * d.z < (a.radius + b.radius) * (a.radius + b.radius);
                if (!live.Contains(a.gameObject) || !live.Contains(b.gameObject) || near == touching.Contains((a, b))) continue;
                if (near) touching.Add((a, b)); else touching.Remove((a, b));
                string message = near ? "OnTriggerEnter" : "OnTriggerExit";
                foreach (var behaviour in a.gameObject.components.OfType<MonoBehaviour>()) behaviour.Send(message, b);
                foreach (var behaviour in b.gameObject.components.OfType<MonoBehaviour>()) behaviour.Send(message, a);
            }
        }
    }
}
