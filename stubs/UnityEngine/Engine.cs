// A plain stand-in for the game engine, so that the scripts in src/ can run without it. It keeps one scene
// of objects and runs its frames: lifecycle messages, Invoke timers, simple 2D physics, pointer and keys.
// The host (example/ or tests/) builds the scenes and calls the few host-side members marked "host".
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;
public class Object
{
    static int count;
    internal int id = ++count;
    internal bool destroyed;
    public string name;

    // Gone once destroyed, as the engine's objects are.
    public static implicit operator bool(Object o) => o is not null && !o.destroyed;
    public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
    public static bool operator !=(Object a, Object b) => !(a == b);
    public override bool Equals(object o) => ReferenceEquals(this, o);
    public override int GetHashCode() => id;

    // The object is gone at once; it leaves the scene at the end of the frame.
    public static void Destroy(Object o)
    {
        if (o is GameObject go && !go.destroyed) { Engine.Mark(go); Engine.doomed.Add(go); }
    }

    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
    {
        var copy = Engine.Copy(original as GameObject, null);
        copy.transform.position = position;
        if (copy.activeInHierarchy) Engine.Activate(copy, true);
        return copy as T;
    }
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public bool activeSelf { get; private set; } = true;
    public Transform transform { get; }
    internal List<Component> components = new();

    public GameObject(string name = "GameObject")
    {
        this.name = name;
        transform = Attach(new Transform());
        Engine.all.Add(this);
    }

    public GameObject gameObject => this;
    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public void SetActive(bool value)
    {
        if (activeSelf == value) return;
        bool was = activeInHierarchy;
        activeSelf = value;
        if (was != activeInHierarchy) Engine.Activate(this, value);
    }

    internal T Attach<T>(T c) where T : Component
    {
        c.gameObject = this;
        components.Add(c);
        return c;
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var c = Attach(new T());
        if (activeInHierarchy) Engine.Wake(c);
        return c;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    // Find and the tag finds see active objects only.
    public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);
    public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live().Where(g => g.tag == tag).ToArray();
    public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
}

public class Component : Object
{
    internal bool awoken, started;
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    internal Component Clone() => (Component)MemberwiseClone();
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    // Runs the named method after that many seconds of scaled time.
    public void Invoke(string methodName, float time) => Engine.timers.Add((this, methodName, Time.time + time));
}

public class Transform : Component
{
    Transform parentTransform;
    internal List<Transform> children = new();
    public Vector3 localPosition, eulerAngles;
    public Vector3 localScale = new Vector3(1, 1, 1);

    public Vector3 position
    {
        get => parent == null ? localPosition : parent.position + localPosition;
        set => localPosition = parent == null ? value : value - parent.position;
    }

    public Transform parent
    {
        get => parentTransform;
        set
        {
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
        }
    }

    public int childCount => children.Count;
    public Transform GetChild(int index) => children[index];

    // Turns about a fixed axis, as one Euler step.
    public void Rotate(Vector3 axis, float angle) => eulerAngles += axis.normalized * angle;
}

public static class Time
{
    public static float timeScale = 1;
    public static float deltaTime { get; internal set; }
    public static float smoothDeltaTime => deltaTime;
    internal static float time;
}

// The host's side of the engine: it runs frames of one fixed step.
public static class Engine
{
    internal const float step = 1f / 64, gravity = -9.81f, skin = 0.01f;
    internal static bool building;
    internal static List<GameObject> all = new(), doomed = new();
    internal static List<(MonoBehaviour target, string method, float due)> timers = new();
    static HashSet<(Collider2D, Collider2D)> contacts = new();

    // host: every object of the scene, in the order it was made.
    public static IReadOnlyList<GameObject> objects => all;
    internal static IEnumerable<GameObject> Live() => all.Where(g => !g.destroyed && g.activeInHierarchy);

    // host: runs frames until that much unscaled time has passed.
    public static void Run(float seconds)
    {
        for (float t = 0; t < seconds; t += step) Frame();
    }

    // host: one frame: physics, the pointer's OnMouseDown, Start and Update, due Invokes, then the end
    // of the frame (destruction, then a scene load).
    public static void Frame()
    {
        Time.deltaTime = step * Time.timeScale;
        Time.time += Time.deltaTime;
        if (Time.deltaTime > 0) Physics(Time.deltaTime);
        if (Input.GetMouseButtonDown(0))
        {
            var hit = Colliders().LastOrDefault(c => c.bounds.Contains(Input.mousePosition));
            if (hit) Send(hit.gameObject, "OnMouseDown");
        }
        foreach (var c in Live().ToArray().SelectMany(g => g.components.ToArray()))
        {
            if (c is not MonoBehaviour { enabled: true } || c.gameObject.destroyed || !c.gameObject.activeInHierarchy) continue;
            if (!c.started) { c.started = true; Send(c, "Start"); }
            Send(c, "Update");
        }
        foreach (var timer in timers.Where(t => t.due <= Time.time).OrderBy(t => t.due).ToArray())
        {
            timers.Remove(timer);
            if (timer.target.gameObject) Send(timer.target, timer.method);
        }
        EndFrame();
    }

    static void EndFrame()
    {
        Input.EndFrame();
        foreach (var go in doomed.ToArray()) Remove(go);
        doomed.Clear();
        if (SceneManager.pending is int index)
        {
            SceneManager.pending = null;
            foreach (var go in all.Where(g => g.transform.parent == null).ToArray()) { Mark(go); Remove(go); }
            timers.Clear();
            contacts.Clear();
            SceneManager.active = index;
            building = true;
            SceneManager.scenes[index].build();
            building = false;
            foreach (var go in all.Where(g => g.transform.parent == null && g.activeSelf).ToArray()) Activate(go, true);
        }
    }

    internal static void Mark(GameObject go)
    {
        go.destroyed = true;
        foreach (var child in go.transform.children) Mark(child.gameObject);
    }

    // OnDisable goes down from the object that is removed, once.
    static void Remove(GameObject go, bool notify = true)
    {
        if (notify && go.activeInHierarchy) Activate(go, false);
        foreach (var child in go.transform.children.ToArray()) Remove(child.gameObject, false);
        go.transform.parent = null;
        all.Remove(go);
    }

    // Sends Awake (the first time) and OnEnable, or OnDisable, down the object's active children.
    internal static void Activate(GameObject go, bool on)
    {
        foreach (var c in go.components.ToArray())
        {
            if (on) Wake(c);
            else if (c.awoken && c is not Behaviour { enabled: false }) Send(c, "OnDisable");
        }
        foreach (var child in go.transform.children.ToArray())
            if (child.gameObject.activeSelf) Activate(child.gameObject, on);
    }

    internal static void Wake(Component c)
    {
        if (building) return;
        if (!c.awoken) { c.awoken = true; Send(c, "Awake"); }
        if (c is not Behaviour { enabled: false }) Send(c, "OnEnable");
    }

    internal static GameObject Copy(GameObject source, Transform parent)
    {
        var go = new GameObject(source.name) { tag = source.tag };
        go.SetActive(source.activeSelf);
        go.transform.parent = parent;
        go.transform.localPosition = source.transform.localPosition;
        go.transform.localScale = source.transform.localScale;
        go.transform.eulerAngles = source.transform.eulerAngles;
        foreach (var c in source.components.Where(c => c is not Transform))
        {
            var k = go.Attach(c.Clone());
            k.awoken = k.started = false;
        }
        foreach (var child in source.transform.children) Copy(child.gameObject, go.transform);
        return go;
    }

    static void Send(GameObject go, string message, object argument = null)
    {
        foreach (var c in go.components.ToArray()) Send(c, message, argument);
    }

    // Messages are found by name, private ones too.
    static void Send(Component c, string message, object argument = null)
    {
        var method = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        method?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length > 0 ? new[] { argument } : null, null);
    }

    static IEnumerable<Collider2D> Colliders() =>
        Live().Select(g => g.GetComponent<Collider2D>()).Where(c => c != null && c.enabled);

    // Overlapping, not only touching.
    static bool Overlap(Bounds a, Bounds b) => a.min.x < b.max.x && a.max.x > b.min.x && a.min.y < b.max.y && a.max.y > b.min.y;

    // Bodies fall under gravity and stop short of any collider they would move into; each new contact
    // sends OnCollisionEnter2D to both objects.
    static void Physics(float dt)
    {
        var now = new HashSet<(Collider2D, Collider2D)>();
        foreach (var body in Live().Select(g => g.GetComponent<Rigidbody2D>()).Where(b => b != null).ToArray())
        {
            var self = body.GetComponent<Collider2D>();
            body.velocity += new Vector2(0, gravity * body.gravityScale * dt);
            Vector3 move = body.velocity * dt;
            var others = Colliders().Where(c => c != self).ToArray();
            if (self != null && self.enabled)
            {
                var from = self.bounds;
                var to = new Bounds(from.center + move, from.size);
                if (others.Any(c => Overlap(to, c.bounds) && !Overlap(from, c.bounds)))
                {
                    body.velocity = new Vector2(0, 0);
                    move = new Vector3(0, 0, 0);
                }
            }
            body.transform.position += move;
            if (self == null || !self.enabled) continue;
            var near = new Bounds(self.bounds.center, self.bounds.size + new Vector3(skin, skin, 0) * 2);
            foreach (var c in others.Where(c => near.Intersects(c.bounds)))
                now.Add(self.id < c.id ? (self, c) : (c, self));
        }
        foreach (var (a, b) in now.Where(p => !contacts.Contains(p)).ToArray())
        {
            if (a.gameObject) Send(a.gameObject, "OnCollisionEnter2D", new Collision2D(b.gameObject));
            if (b.gameObject) Send(b.gameObject, "OnCollisionEnter2D", new Collision2D(a.gameObject));
        }
        contacts = now;
    }
}
