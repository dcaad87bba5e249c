// Stand-in for the game engine (UnityEngine), which can't be had here. It holds the members that src/ calls and
// the engine's own part that runs the scripts: scenes, the frame loop (Awake, Start, Update), coroutines, mouse
// input, 2D raycasts and collisions. The start drives it through Engine. It draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(float d, Vector3 a) => new Vector3(d * a.x, d * a.y, d * a.z);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

        public static float Distance(Vector3 a, Vector3 b)
        {
            var d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public static Vector3 Normalize(Vector3 v)
        {
            float length = Distance(v, default);
            return length > 0 ? v / length : default;
        }
    }

    // Rotation is not modelled.
    public struct Quaternion
    {
        public static readonly Quaternion identity;
    }

    public readonly record struct Color(float r, float g, float b, float a)
    {
        public static Color black => new Color(0, 0, 0, 1);
        public static Color white => new Color(1, 1, 1, 1);
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) => (int)Math.Floor(f);

        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

        public static float Min(float a, float b) => Math.Min(a, b);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    // Kept for the whole run.
    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory and are lost when the process ends, and only ints are kept.
        /// Unity's PlayerPrefs writes them to storage, where they last between launches.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public enum ScreenOrientation { Portrait, LandscapeLeft }

    public static class Screen
    {
        public static ScreenOrientation orientation = ScreenOrientation.Portrait;
    }

    public static class Application
    {
        // The scene is replaced when the next frame begins.
        public static void LoadLevel(string name) => Engine.next = name;
    }

    // The start sets the mouse for each frame; button 0 is the only button.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool buttonHeld;
        internal static bool heldBefore;

        public static bool GetMouseButton(int button) => button == 0 && buttonHeld;

        public static bool GetMouseButtonDown(int button) => button == 0 && buttonHeld && !heldBefore;

        public static bool GetMouseButtonUp(int button) => button == 0 && !buttonHeld && heldBefore;
    }

    public class Object
    {
        public static Transform Instantiate(Transform original, Vector3 position, Quaternion rotation)
        {
            var copy = original.gameObject.Clone();
            copy.transform.position = position;
            Engine.Enter(new List<GameObject> { copy });
            return copy.transform;
        }

        // The object leaves the scene at the end of the frame.
        public static void Destroy(GameObject obj) => Engine.destroyed.Add(obj);
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool inScene;

        public string name;
        public string tag = "Untagged";

        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;

        // Made while a scene is built, the object is that scene's; made otherwise, it is a template.
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.building?.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        internal GameObject Clone()
        {
            var copy = (GameObject)MemberwiseClone();
            copy.components = components.Select(c => c.CopyTo(copy)).ToList();
            copy.transform = copy.GetComponent<Transform>();
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string name => gameObject.name;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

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
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public void StartCoroutine(string methodName) =>
            StartCoroutine((IEnumerator)GetType().GetMethod(methodName, Engine.Methods).Invoke(this, null));
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    // One screen unit is one world unit; the camera looks along z.
    public class Camera : Component
    {
        public float aspect = 9f / 16f;

        /// <summary>
        /// A single camera is made once and kept across every scene load. Unity's Camera.main
        /// instead looks up the enabled camera tagged MainCamera in the loaded scenes.
        /// </summary>
        public static Camera main { get; } = MakeMain();

        static Camera MakeMain()
        {
            var camera = new GameObject("Main Camera").AddComponent<Camera>();
            camera.transform.position = new Vector3(0, 0, -10);
            return camera;
        }

        /// <summary>
        /// Here the camera's position is simply added, with one unit per world unit. Unity maps
        /// pixel coordinates through the camera's projection instead. With the camera at z = -10, a
        /// mouse at (3, -1, 0) gives (3, -1, -10).
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + position;

        public Ray ScreenPointToRay(Vector3 position) =>
            new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), new Vector3(0, 0, 1));
    }

    public class BoxCollider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(BoxCollider2D other)
        {
            var d = transform.position - other.transform.position;
            return Math.Abs(d.x) < (size.x + other.size.x) / 2 && Math.Abs(d.y) < (size.y + other.size.y) / 2;
        }

        // Where along origin + t * direction (t >= 0) the ray enters the box, or null when it misses it.
        internal float? Entry(Vector2 origin, Vector2 direction)
        {
            float near = 0, far = float.MaxValue;
            var at = transform.position;
            return Slab(origin.x, direction.x, at.x, size.x, ref near, ref far)
                && Slab(origin.y, direction.y, at.y, size.y, ref near, ref far) ? near : null;
        }

        static bool Slab(float origin, float direction, float centre, float size, ref float near, ref float far)
        {
            float min = centre - size / 2, max = centre + size / 2;
            if (direction == 0)
                return origin >= min && origin <= max;
            float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }
    }

    public class Collision2D
    {
        public GameObject gameObject { get; }

        internal Collision2D(GameObject other) => gameObject = other;
    }

    public struct RaycastHit2D
    {
        public BoxCollider2D collider;
        public Transform transform => collider?.transform;
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            var hit = new RaycastHit2D();
            float best = float.MaxValue;
            foreach (var box in Engine.Boxes())
                if (box.Entry(origin, direction) is float t && t < best)
                {
                    best = t;
                    hit.collider = box;
                }
            return hit;
        }
    }

    public class SpringJoint2D : Component
    {
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }

    public class LineRenderer : Component
    {
        readonly Vector3[] positions = new Vector3[2];

        public float startWidth { get; private set; }
        public float endWidth { get; private set; }

        public void SetPosition(int index, Vector3 position) => positions[index] = position;

        public Vector3 GetPosition(int index) => positions[index];

        public void SetWidth(float start, float end)
        {
            startWidth = start;
            endWidth = end;
        }
    }

    // The engine's own loop, driven by the start: it registers the scenes and runs the frames.
    public static class Engine
    {
        internal const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double at;
            public int frame;
        }

        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static List<GameObject> building;
        internal static string next;
        static double time;
        static int frames;

        public static string scene { get; private set; }
        public static IReadOnlyList<GameObject> sceneObjects => objects;

        public static void AddScene(string name, Action build) => scenes[name] = build;

        public static void Frame(float deltaTime)
        {
            if (next != null)
                Load();
            frames++;
            time += deltaTime;
            Time.deltaTime = deltaTime;
            foreach (var script in Scripts(objects).Where(s => s.enabled && !s.started))
            {
                script.started = true;
                Send(script, "Start");
            }
            Collide();
            foreach (var script in Scripts(objects).Where(s => s.enabled))
                Send(script, "Update");
            // A coroutine ends here only when its object leaves the scene, so one keeps running
            // after SetActive(false). Unity stops the coroutines of an object that is deactivated.
            foreach (var routine in routines.ToList())
                if (!routine.owner.gameObject.inScene || routine.frame < frames && time >= routine.at && !Step(routine))
                    routines.Remove(routine);
            foreach (var obj in destroyed)
            {
                obj.inScene = false;
                objects.Remove(obj);
            }
            destroyed.Clear();
            Input.heldBefore = Input.buttonHeld;
        }

        static void Load()
        {
            foreach (var obj in objects)
                obj.inScene = false;
            objects.Clear();
            routines.Clear();
            touching.Clear();
            destroyed.Clear();
            scene = next;
            next = null;
            building = new List<GameObject>();
            scenes[scene]();
            var made = building;
            building = null;
            Enter(made);
        }

        internal static void Enter(List<GameObject> made)
        {
            foreach (var obj in made)
                obj.inScene = true;
            objects.AddRange(made);
            foreach (var script in Scripts(made))
                Send(script, "Awake");
        }

        static List<MonoBehaviour> Scripts(IEnumerable<GameObject> among) =>
            among.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        internal static List<BoxCollider2D> Boxes() =>
            objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<BoxCollider2D>()).ToList();

        static void Send(MonoBehaviour script, string message, params object[] args)
        {
            var method = script.GetType().GetMethod(message, Methods);
            // DoNotWrapExceptions lets an exception from a script escape Frame and stop the run.
            // Unity logs an exception thrown in a message such as Update and goes on with the
            // other scripts.
            method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null,
                method.GetParameters().Length == 0 ? null : args, null);
        }

        // OnCollisionEnter2D goes to the scripts on both objects when two colliders begin to touch.
        static void Collide()
        {
            // Any two overlapping BoxCollider2D send OnCollisionEnter2D here. Unity sends
            // collision messages only when at least one of the two bodies has a Rigidbody2D and
            // neither collider is a trigger.
            var boxes = Boxes();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    var pair = (boxes[i], boxes[j]);
                    if (!boxes[i].Overlaps(boxes[j]) || !now.Add(pair) || touching.Contains(pair))
                        continue;
                    Touch(boxes[i].gameObject, boxes[j].gameObject);
                    Touch(boxes[j].gameObject, boxes[i].gameObject);
                }
            touching = now;
        }

        static void Touch(GameObject obj, GameObject other)
        {
            foreach (var script in obj.components.OfType<MonoBehaviour>().ToList())
                Send(script, "OnCollisionEnter2D", new Collision2D(other));
        }

        // A coroutine runs to its first yield at once; WaitForSeconds counts game time, anything else waits a frame.
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            if (Step(routine))
                routines.Add(routine);
        }

        static bool Step(Routine routine)
        {
            if (!routine.body.MoveNext())
                return false;
            routine.frame = frames;
            routine.at = time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
            return true;
        }
    }
}
