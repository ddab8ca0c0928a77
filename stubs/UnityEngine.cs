// A stand-in for the Unity engine, not the engine: only what the scripts in src/ call, and a frame
// loop (Engine) that plays the host's part. No gravity, no shapes, no drawing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// This removes only a GameObject, and does it at once, from the list that Find and Frame
        /// use; a component passed here stays. Unity also destroys components and delays
        /// destruction until after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject.all.Remove(obj as GameObject);
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public string name;
        /// <summary>
        /// Any string can be assigned here, whereas Unity throws when the tag is not defined.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform = new Transform();
        public bool activeSelf { get; private set; } = true;
        internal bool live => activeSelf && all.Contains(this);

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
        }

        public static GameObject Find(string name) => all.Find(g => g.activeSelf && g.name == name);

        public void SetActive(bool value)
        {
            if (!value)
            {
                Physics.ignored.RemoveWhere(p => p.Item1 == this || p.Item2 == this);
            }
            activeSelf = value;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform
    {
        public Vector3 position;
        /// <summary>
        /// Right and forward are separate fields here, so setting forward leaves right unchanged.
        /// In Unity both come from the rotation, which setting forward changes.
        /// </summary>
        public Vector3 right = new Vector3(1, 0, 0);
        public Vector3 forward = new Vector3(0, 0, 1);
    }

    public struct Vector3
    {
        public float x, y, z;
        public static readonly Vector3 zero = new Vector3(0, 0, 0);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => FormattableString.Invariant($"({x:0.###}, {y:0.###}, {z:0.###})");

        // The exact critically damped spring: offset c and speed v become (c + j t) e^(-wt) and
        // (v - w j t) e^(-wt), with j = v + w c and w = 2 / smoothTime.
        public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
        {
            float w = 2 / smoothTime, t = Time.deltaTime, e = (float)Math.Exp(-w * t);
            Vector3 c = current - target, j = currentVelocity + c * w;
            currentVelocity = (currentVelocity - j * (w * t)) * e;
            return target + (c + j * t) * e;
        }
    }

    public static class Time
    {
        /// <summary>
        /// This is always 0.02 here, which matches Unity's default fixed step inside FixedUpdate,
        /// but Unity gives the measured frame time in Update.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    public enum ForceMode { Force, Acceleration }

    public enum KeyCode { A, D, E, Q, W, Space }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) => held.Contains(key);
    }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public Vector3 velocity;
        internal Vector3 push;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            push += mode == ForceMode.Force ? force * (1 / mass) : force;
        }
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public readonly GameObject gameObject;
        internal Collision(GameObject other) => gameObject = other;
    }

    public static class Physics
    {
        internal static HashSet<(GameObject, GameObject)> ignored = new HashSet<(GameObject, GameObject)>();

        public static void IgnoreCollision(Collider collider1, Collider collider2)
        {
            ignored.Add((collider1.gameObject, collider2.gameObject));
            ignored.Add((collider2.gameObject, collider1.gameObject));
        }
    }

    public class Camera : Component
    {
        static readonly Vector3 centre = new Vector3(0.5f, 0.5f, 0);
        /// <summary>
        /// This is a plain shift that maps the camera's position to (0.5, 0.5), with none of
        /// Unity's projection or size scaling.
        /// </summary>
        public Vector3 WorldToViewportPoint(Vector3 position) => position - transform.position + centre;
        public Vector3 ViewportToWorldPoint(Vector3 position) => position - centre + transform.position;
    }

    // The host's part: loads scenes through the builder and plays frames.
    public static class Engine
    {
        public static Action<string> builder;

        public static void Load(string scene)
        {
            SceneManagement.SceneManager.pending = null;
            SceneManagement.SceneManager.active = scene;
            GameObject.all.Clear();
            Physics.ignored.Clear();
            builder(scene);
        }

        // Plays one frame with these keys held and these contacts; says which contacts were delivered.
        public static List<bool> Frame(IEnumerable<KeyCode> keys, IEnumerable<(GameObject, GameObject)> contacts)
        {
            Input.held = new HashSet<KeyCode>(keys);
            foreach (var b in Behaviours().Where(b => !b.started))
            {
                if (b.gameObject.live)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            Each("FixedUpdate");
            foreach (var r in GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<Rigidbody>()))
            {
                r.velocity += r.push * Time.deltaTime;
                r.transform.position += r.velocity * Time.deltaTime;
                r.push = Vector3.zero;
            }
            var delivered = contacts.Select(Touch).ToList();
            Each("Update");
            if (SceneManagement.SceneManager.pending != null)
            {
                Load(SceneManagement.SceneManager.pending);
            }
            return delivered;
        }

        static List<MonoBehaviour> Behaviours() => GameObject.all.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        static void Each(string method)
        {
            foreach (var b in Behaviours().Where(b => b.started))
            {
                if (b.gameObject.live)
                {
                    Call(b, method);
                }
            }
        }

        static bool Touch((GameObject, GameObject) pair)
        {
            var (a, b) = pair;
            if (!a.live || !b.live || Physics.ignored.Contains(pair))
            {
                return false;
            }
            Tell(a, b);
            Tell(b, a);
            return true;
        }

        static void Tell(GameObject g, GameObject other)
        {
            foreach (var m in g.components.OfType<MonoBehaviour>())
            {
                Call(m, "OnCollisionEnter", new Collision(other));
            }
        }

        static void Call(MonoBehaviour b, string method, params object[] args)
        {
            b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        internal static string pending, active;
        public static Scene GetActiveScene() => new Scene { name = active };
        public static void LoadScene(string sceneName) => pending = sceneName;
    }
}

namespace UnityEngine.UI
{
}
