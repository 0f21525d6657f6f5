// A plain stand-in for the Unity engine, which is not rebuilt: the members src/ calls, the host's few handles and
// its frame loop (Engine.Step).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public virtual string name { get; set; }
    /// <summary>
    /// Removes only a whole GameObject, and at once; Unity also destroys components and defers
    /// destruction to the end of the frame, whereas a component passed here removes nothing.
    /// </summary>
    public static void Destroy(Object o) => Engine.scene.Remove(o as GameObject);
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public int layer;
    public Transform transform;
    public List<Component> components = new();
    public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); Engine.scene.Add(this); }
    public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public static GameObject FindGameObjectWithTag(string tag) => Engine.scene.FirstOrDefault(g => g.tag == tag);
}

public class Component : Object
{
    public GameObject gameObject;
    public override string name => gameObject.name;
    public string tag => gameObject.tag;
    public Transform transform => gameObject.transform;
    public Rigidbody2D rigidbody2D => gameObject.GetComponent<Rigidbody2D>();
    public AudioSource audio => gameObject.GetComponent<AudioSource>();
}

public class MonoBehaviour : Component { }

public class Transform : Component
{
    public Vector3 position, eulerAngles;

    // In local space, turned about Y, for the scripts' 2D moves; rounded, so that 180 degrees turns x exactly.
    public void Translate(Vector3 v)
    {
        float a = eulerAngles.y * MathF.PI / 180;
        position += new Vector3(v.x * MathF.Round(MathF.Cos(a), 5), v.y, -v.x * MathF.Round(MathF.Sin(a), 5));
    }
}

// Mass 1, and nothing integrates motion.
public class Rigidbody2D : Component
{
    public Vector2 velocity;
    /// <summary>
    /// The force goes straight into velocity, unscaled by the step, unlike Unity's default Force
    /// mode.
    /// </summary>
    public void AddForce(Vector2 force) => velocity += force;
}

public class AudioClip : Object { }

public class AudioSource : Component
{
    public AudioClip clip;
    public bool isPlaying;
    /// <summary>
    /// Only sets a flag that nothing clears; Unity plays the clip, and isPlaying turns false when
    /// it ends.
    /// </summary>
    public void Play() => isPlaying = true;
}

public class Collider2D : Component
{
    public Vector2 size = new(1, 1);
    public bool Holds(Vector2 point, Vector2 margin = default) =>
        Math.Abs(point.x - transform.position.x) * 2 <= size.x + margin.x && Math.Abs(point.y - transform.position.y) * 2 <= size.y + margin.y;
}

public class Camera : Component
{
    public static Camera main => Engine.scene.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    // Orthographic, 5 units from mid-screen to the top.
    public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position + new Vector3(p.x - Screen.width / 2, p.y - Screen.height / 2, p.z) * (10f / Screen.height);
}

public record struct Vector2(float x, float y)
{
    public static readonly Vector2 zero = new(0, 0), up = new(0, 1), right = new(1, 0);
    public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
    public static Vector2 operator *(Vector2 a, float f) => new(a.x * f, a.y * f);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
    public static Vector2 MoveTowards(Vector2 from, Vector2 to, float step)
    {
        var d = new Vector2(to.x - from.x, to.y - from.y);
        float length = MathF.Sqrt(d.x * d.x + d.y * d.y);
        return length <= step ? to : from + d * (step / length);
    }
}

public record struct Vector3(float x, float y, float z = 0)
{
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
    public override string ToString() => FormattableString.Invariant($"({x:F1}, {y:F1}, {z:F1})");
}

public record struct Rect(float x, float y, float width, float height);
public record struct Touch(Vector2 position);
public struct RaycastHit2D { public Collider2D collider; }
public enum KeyCode { D, Q, S }

public static class Physics2D
{
    public static Vector2 gravity = new(0, -9.81f);
    /// <summary>
    /// The direction is ignored and the first collider holding the start point is returned, where
    /// Unity casts along the ray.
    /// </summary>
    public static RaycastHit2D Raycast(Vector2 point, Vector2 direction) => new() { collider = Engine.Colliders().FirstOrDefault(c => c.Holds(point)) };
}

public static class Time { public static float deltaTime; }
/// <summary>
/// Fixed sizes, where Unity reports the real window.
/// </summary>
public static class Screen { public const int width = 1280, height = 720; }
public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public static class Input
{
    public static List<Touch> touches = new();
    public static Vector3 mousePosition;
    public static HashSet<KeyCode> keys = new(), lastKeys = new();
    public static int touchCount => touches.Count;
    public static Touch GetTouch(int index) => touches[index];
    public static bool GetKey(KeyCode key) => keys.Contains(key);
    public static bool GetKeyDown(KeyCode key) => keys.Contains(key) && !lastKeys.Contains(key);
}

// Scenes are not written: a load is recorded and printed, and the scene stays.
public static class Application
{
    public static int loadedLevel;
    public static string loadedLevelName;
    public static void LoadLevel(int index) => Console.WriteLine("LoadLevel " + (loadedLevel = index));
    public static void LoadLevel(string name) => Console.WriteLine("LoadLevel " + (loadedLevelName = name));
}

// The console is the stand-in's screen; a button is pressed by this frame's touch (GUI y runs down).
public static class GUI
{
    public static void Label(Rect r, string text) => Console.WriteLine(text);
    public static bool Button(Rect r, string text)
    {
        Label(r, "[" + text + "]");
        return Input.touches.Any(t => t.position.x >= r.x && t.position.x <= r.x + r.width
            && Screen.height - t.position.y >= r.y && Screen.height - t.position.y <= r.y + r.height);
    }
}

public static class Engine
{
    public static List<GameObject> scene = new();
    static HashSet<MonoBehaviour> started = new();
    static HashSet<(Collider2D, Collider2D)> touching = new();

    public static void Clear() { scene.Clear(); started.Clear(); touching.Clear(); Input.lastKeys.Clear(); Input.mousePosition = default; }
    internal static List<Collider2D> Colliders() => scene.SelectMany(g => g.components.OfType<Collider2D>()).ToList();

    static List<MonoBehaviour> Scripts(params GameObject[] to) => (to.Length > 0 ? to : scene.ToArray()).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

    // Messages are private methods called by name, as Unity does.
    static void Send(List<MonoBehaviour> to, string message, params object[] args) =>
        to.ForEach(s => s.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(s, args));

    static void Trigger(string message, IEnumerable<(Collider2D, Collider2D)> pairs)
    {
        foreach (var (a, b) in pairs.ToList()) { Send(Scripts(a.gameObject), message, b); Send(Scripts(b.gameObject), message, a); }
    }

    public static void Step(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        var fresh = Scripts().Where(started.Add).ToList();
        Send(fresh, "Awake");
        Send(fresh, "Start");
        Send(Scripts(), "FixedUpdate");
        var cs = Colliders();
        var now = new HashSet<(Collider2D, Collider2D)>();
        // Any overlapping pair of colliders gets enter and exit messages, with no trigger flag or
        // Rigidbody2D needed as in Unity.
        for (int i = 0; i < cs.Count; i++)
            for (int j = i + 1; j < cs.Count; j++)
                if (cs[i].Holds(cs[j].transform.position, cs[j].size)) now.Add((cs[i], cs[j]));
        Trigger("OnTriggerEnter2D", now.Except(touching));
        Trigger("OnTriggerExit2D", touching.Except(now));
        touching = now;
        Send(Scripts(), "Update");
        Send(Scripts(), "OnGUI");
        Input.lastKeys = new(Input.keys);
    }
}
