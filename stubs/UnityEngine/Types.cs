// The engine stand-in's value types, components, input, settings and resources (see Engine.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine;
public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    public static Vector2 operator *(Vector2 a, float k) => new Vector2(a.x * k, a.y * k);
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);
    public Vector3 normalized => this * (1 / MathF.Sqrt(x * x + y * y + z * z));
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
}

public struct Quaternion
{
    public static Quaternion identity => new Quaternion();
}

public struct Color
{
    public float r, g, b, a;
    public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
}

public static class Mathf
{
    public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
}

// An axis-aligned box; only x and y count, as in 2D.
public struct Bounds
{
    public Vector3 center, size;
    public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
    public Vector3 min => center - size * 0.5f;
    public Vector3 max => center + size * 0.5f;
    public bool Intersects(Bounds o) => min.x <= o.max.x && max.x >= o.min.x && min.y <= o.max.y && max.y >= o.min.y;
    public bool Contains(Vector3 p) => min.x <= p.x && p.x <= max.x && min.y <= p.y && p.y <= max.y;
}

// A box the scene sizes, centred on its object.
public class Collider2D : Behaviour
{
    public Vector2 size = new Vector2(1, 1);
    public Bounds bounds => new Bounds(transform.position, size);
}

public class Rigidbody2D : Component
{
    public float gravityScale = 1;
    public Vector2 velocity;
    // A force acting for one physics step, on a mass of 1.
    public void AddForce(Vector2 force) => velocity += force * Engine.step;
}

public class Collision2D
{
    public Collision2D(GameObject other) { gameObject = other; }
    public GameObject gameObject { get; }
    public Transform transform => gameObject.transform;
}

public class SpriteRenderer : Component
{
    public Color color = new Color(1, 1, 1, 1);
}

public class Sprite : Object { }
public class AudioClip : Object { }
public class Animator : Behaviour { }

// Plays nothing aloud: it keeps whether it is playing.
public class AudioSource : Behaviour
{
    public AudioClip clip;
    public bool playOnAwake = true;
    public bool isPlaying { get; private set; }
    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
}

// Screen points are world points.
public class Camera
{
    public static Camera main { get; } = new Camera();
    public Vector3 ScreenToWorldPoint(Vector3 position) => position;
}

public enum KeyCode { Escape = 27 }
public enum TouchPhase { Began, Moved, Ended, Canceled }

public static class Input
{
    static bool held, down, up;
    static KeyCode? key;
    public static Vector3 mousePosition { get; private set; }
    public static bool GetMouseButton(int button) => held;
    public static bool GetMouseButtonDown(int button) => down;
    public static bool GetMouseButtonUp(int button) => up;
    public static bool GetKey(KeyCode k) => key == k;
    public static bool GetKeyDown(KeyCode k) => key == k;

    // host: the pointer goes down, moves or comes up at a world point; a key goes down for one frame.
    public static void Press(float x, float y) { Move(x, y); held = down = true; }
    public static void Move(float x, float y) => mousePosition = new Vector3(x, y, 0);
    public static void Release() { held = false; up = true; }
    public static void PressKey(KeyCode k) => key = k;
    internal static void EndFrame() { down = up = false; key = null; }
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

// Ints by key, kept in a file of "key=value" lines that Save writes.
public static class PlayerPrefs
{
    static Dictionary<string, int> values;
    static string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

    // host: where the settings live; setting it reads that file, or starts empty.
    public static string path
    {
        get => file;
        set { file = value; values = null; }
    }

    static Dictionary<string, int> Values => values ??= File.Exists(file)
        ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
        : new Dictionary<string, int>();

    public static int GetInt(string key) => Values.TryGetValue(key, out int v) ? v : 0;
    public static void SetInt(string key, int value) => Values[key] = value;
    public static bool HasKey(string key) => Values.ContainsKey(key);
    public static void Save() => File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
}

public static class Resources
{
    static Dictionary<string, Object> assets = new();

    // host: an asset under that path; a GameObject registered here is a prefab, not a scene object.
    public static void Register(string path, Object asset)
    {
        assets[path] = asset;
        if (asset is GameObject go) Engine.all.Remove(go);
    }

    public static Object Load(string path) => assets.GetValueOrDefault(path);
    public static T Load<T>(string path) where T : Object => Load(path) as T;
}

public static class Application
{
    // host: whether the game has asked to quit.
    public static bool hasQuit { get; private set; }
    public static void Quit() => hasQuit = true;
    public static void OpenURL(string url) => Console.WriteLine("Open " + url);
    public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
}
