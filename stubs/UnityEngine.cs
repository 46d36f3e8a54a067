// Stand-in for the Unity engine (UnityEngine), which these machines lack: not the engine, only the
// types and members that src/ uses, and a small player loop (Engine.Frame) that the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
    /// <summary>The player loop: the host calls Frame once a frame with its unscaled seconds.</summary>
    public static class Engine
    {
        internal static List<GameObject> objects = new();
        internal static List<Routine> routines = new();
        internal static List<GameObject> doomed = new();
        internal static string scene = "", pending;
        internal static float time;
        internal static int frame;

        public static void Frame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            foreach (var b in Behaviours()) b.Wake();
            foreach (var b in Behaviours().Where(b => b.enabled && !b.started))
            {
                b.Wake();
                b.started = true;
                b.Call("Start");
            }
            foreach (var b in Behaviours().Where(b => b.enabled && b.started)) b.Call("Update");
            foreach (var r in routines.ToArray())
                if (routines.Contains(r) && r.frame < frame && r.until <= time) r.Step();
            foreach (var g in doomed) g.Remove();
            doomed.Clear();
            if (pending == null) return;
            scene = pending;
            pending = null;
            objects.Clear();
            routines.Clear();
            SceneManagement.SceneManager.Loaded();
        }

        /// <summary>A clean engine: no scene, no objects, no saved keys, time and audio as at launch.</summary>
        public static void Reset()
        {
            objects.Clear();
            routines.Clear();
            doomed.Clear();
            scene = "";
            pending = null;
            time = 0;
            PlayerPrefs.prefs.Clear();
            Time.timeScale = 1;
            AudioListener.pause = false;
        }

        static IEnumerable<MonoBehaviour> Behaviours() =>
            objects.ToArray().Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray());
    }

    class Routine
    {
        public MonoBehaviour owner;
        public IEnumerator body;
        public float until;
        public int frame;

        public void Step()
        {
            if (!body.MoveNext())
            {
                Engine.routines.Remove(this);
                return;
            }
            until = Engine.time + (body.Current is WaitForSeconds w ? w.seconds : 0);
            frame = Engine.frame;
        }
    }

    public class Object
    {
        public string name;

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            // Only a GameObject is queued; a component passed here is ignored, whereas Unity's
            // Destroy removes that component, and at frame end only this object leaves
            // Engine.objects, whereas Unity also destroys its children.
            if (obj is GameObject g) Engine.doomed.Add(g);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public readonly Transform transform;
        internal List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            if (!value) Engine.routines.RemoveAll(r => r.owner.gameObject == this);
            activeSelf = value;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>Calls the method of that name on each behaviour of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A method that no behaviour here has is skipped silently, unlike Unity, whose
            // SendMessage by default logs an error when no receiver is found.
            foreach (var b in components.OfType<MonoBehaviour>().ToArray())
                b.Call(methodName, value == null ? null : new[] { value });
        }

        internal void Remove()
        {
            Engine.objects.Remove(this);
            Engine.routines.RemoveAll(r => r.owner.gameObject == this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal void Wake()
        {
            if (awoken) return;
            awoken = true;
            Call("Awake");
        }

        internal void Call(string method, object[] args = null) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);

        /// <summary>Runs the routine at once to its first yield.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            var r = new Routine { owner = this, body = routine };
            Engine.routines.Add(r);
            r.Step();
        }

        public void StartCoroutine(string methodName) =>
            StartCoroutine((IEnumerator)GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null));

        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        /// <summary>
        /// A plain field in this stub: moving a parent leaves its children where they are, while in
        /// Unity position is the world position and children follow their parent.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        readonly List<Transform> children = new();
        public Transform parent { get; private set; }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// The earlier parent keeps this transform among its children and a null parent throws,
        /// whereas Unity's SetParent detaches from the old parent and takes null for the scene
        /// root.
        /// </summary>
        public void SetParent(Transform p)
        {
            parent = p;
            p.children.Add(this);
        }

        /// <summary>Moves in local space, or in world space when asked.</summary>
        public void Translate(Vector3 translation, Space relativeTo = Space.Self) =>
            position += relativeTo == Space.World ? translation : rotation * translation;

        public void RotateAround(Vector3 axis, float angle) =>
            rotation = new Quaternion(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis.n), angle) * rotation.q);
    }

    public enum Space { World, Self }

    public class Collider : Component { }

    public class Renderer : Component
    {
        public Material material = new();
    }

    public class Material
    {
        public Texture mainTexture;
    }

    public class Texture : Object { }

    public class Sprite : Object { }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
        internal N.Vector3 n => new(x, y, z);
        internal static Vector3 From(N.Vector3 v) => new(v.X, v.Y, v.Z);
        public static Vector3 up => new(0, 1, 0);
        public static Vector3 down => new(0, -1, 0);
        public Vector3 normalized => From(N.Vector3.Normalize(n));
        public static float Distance(Vector3 a, Vector3 b) => N.Vector3.Distance(a.n, b.n);
        public static Vector3 operator +(Vector3 a, Vector3 b) => From(a.n + b.n);
        public static Vector3 operator -(Vector3 a, Vector3 b) => From(a.n - b.n);
        public static Vector3 operator *(Vector3 a, float d) => From(a.n * d);
        /// <summary>
        /// Exact comparison, unlike Unity's Vector3 ==, which also counts nearly equal vectors as
        /// equal.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) => a.n == b.n;
        public static bool operator !=(Vector3 a, Vector3 b) => a.n != b.n;
        public override bool Equals(object o) => o is Vector3 v && v == this;
        public override int GetHashCode() => n.GetHashCode();
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Quaternion
    {
        internal N.Quaternion q;
        internal Quaternion(N.Quaternion q) => this.q = q;
        public static Quaternion identity => new(N.Quaternion.Identity);

        /// <summary>The rotation whose forward (+z) is the given direction, with up kept upward.</summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            var z = N.Vector3.Normalize(forward.n);
            var x = N.Vector3.Normalize(N.Vector3.Cross(N.Vector3.UnitY, z));
            var y = N.Vector3.Cross(z, x);
            return new(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1)));
        }

        public static Vector3 operator *(Quaternion r, Vector3 v) => Vector3.From(N.Vector3.Transform(v.n, r.q));
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    /// <summary>Scaled seconds, counted by the frames.</summary>
    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    /// <summary>Kept for this run only; a key never set reads 0.</summary>
    public static class PlayerPrefs
    {
        internal static Dictionary<string, int> prefs = new();
        public static int GetInt(string key) => prefs.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => prefs[key] = value;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static event Action quitting;
        public static void Quit() => quitting?.Invoke();
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }
}
