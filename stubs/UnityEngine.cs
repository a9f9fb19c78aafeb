// Stand-in for the Unity engine's object model: objects, components, transforms, messages,
// coroutines, axis-aligned 2D physics and the frame loop that the host steps. No renderer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Dead(Object o) => o is null || o.destroyed;
        public static bool operator ==(Object a, Object b) => a is null ? Dead(b) : b is null ? Dead(a) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Dead(o);
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj)
        {
            // Takes effect at once, so the object is dead for the rest of this frame; Unity
            // destroys it after the current Update loop.
            Engine.Destroy(obj);
        }

        /// <summary>
        /// Casts its argument to GameObject, so a component throws here; Unity accepts one and
        /// keeps its whole GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).keep = true;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            return Engine.Instantiate(original, position, rotation, parent);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public readonly Transform transform = new Transform();
        internal List<Component> components = new List<Component>();
        internal bool keep;
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            Add(transform);
            Engine.objects.Add(this);
        }

        internal void Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Add(c);
            Engine.Wake(this);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public bool CompareTag(string tag) => this.tag == tag;

        public void SetActive(bool value)
        {
            if (value == activeSelf)
            {
                return;
            }
            activeSelf = value;
            if (value)
            {
                Engine.Wake(this);
            }
            else
            {
                Engine.Sleep(this);
            }
        }

        public static GameObject Find(string name)
        {
            // Matches the name alone; Unity also reads a slash in the name as a path through the
            // hierarchy.
            return Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // An unknown tag gives null here; Unity throws for a tag that is not defined.
            return Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    }

    public class Transform : Component
    {
        public Vector3 localPosition, localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            // Adds local positions along the parent chain, ignoring the parents' rotation and
            // scale, which Unity applies.
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
            }
        }

        public Transform GetChild(int index) => children[index];

        public void Rotate(Vector3 eulers)
        {
            rotation.eulerAngles += eulers;
        }
    }

    public class Behaviour : Component
    {
        internal bool awake, on, started;
        bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                isEnabled = value;
                if (value)
                {
                    Engine.Wake(gameObject);
                }
                else
                {
                    Engine.Disable(this);
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal List<Coroutine> coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { routine = routine };
            if (c.Next(0))
            {
                coroutines.Add(c);
            }
            return c;
        }

        public void StopCoroutine(Coroutine routine)
        {
            coroutines.Remove(routine);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            coroutines.RemoveAll(c => c.routine == routine);
        }

        public void StopAllCoroutines()
        {
            coroutines.Clear();
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        float wait;

        internal bool Next(float deltaTime)
        {
            if ((wait -= deltaTime) > 1e-6f)
            {
                return true;
            }
            if (!routine.MoveNext())
            {
                return false;
            }
            // Any yielded value other than WaitForSeconds, a Coroutine included, waits one frame;
            // Unity waits for a yielded coroutine to finish.
            wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
            return true;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal Vector2 half => new Vector2(size.x * Mathf.Abs(transform.localScale.x) / 2, size.y * Mathf.Abs(transform.localScale.y) / 2);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
        public bool isKinematic;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public struct RaycastHit2D
    {
        public Transform transform;
        public static implicit operator bool(RaycastHit2D hit) => hit.transform != null;
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            RaycastHit2D hit = new RaycastHit2D();
            float nearest = float.MaxValue;
            foreach (BoxCollider2D c in Engine.Active<BoxCollider2D>().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0))
            {
                Vector3 p = c.transform.position;
                float t0 = 0, t1 = distance;
                if (Slab(origin.x, direction.x, p.x, c.half.x, ref t0, ref t1) && Slab(origin.y, direction.y, p.y, c.half.y, ref t0, ref t1) && t0 < nearest)
                {
                    nearest = t0;
                    hit.transform = c.transform;
                }
            }
            return hit;
        }

        static bool Slab(float origin, float direction, float centre, float half, ref float t0, ref float t1)
        {
            if (direction == 0)
            {
                return Math.Abs(origin - centre) <= half;
            }
            float a = (centre - half - origin) / direction, b = (centre + half - origin) / direction;
            t0 = Math.Max(t0, Math.Min(a, b));
            t1 = Math.Min(t1, Math.Max(a, b));
            return t0 <= t1;
        }
    }

    /// <summary>
    /// The host's side of the engine: it loads the scene through the host's builder, steps frames
    /// and passes taps on. Scene-wide state lives here.
    /// </summary>
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static bool loading, tapped;
        public static bool quit;
        static Action build;
        static HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)>(), triggers = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Starts the program afresh: every object goes, PlayerPrefs come from the file, the scene loads.</summary>
        public static void Start(string prefsFile, Action buildScene)
        {
            foreach (GameObject g in objects.ToArray())
            {
                Destroy(g);
            }
            PlayerPrefs.Load(prefsFile);
            Social.Reset();
            Time.timeScale = 1f;
            quit = tapped = false;
            build = buildScene;
            SceneManagement.SceneManager.LoadScene("Main");
        }

        internal static void Load()
        {
            foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.keep).ToArray())
            {
                Destroy(g);
            }
            loading = true;
            build();
            loading = false;
            foreach (GameObject g in objects.ToArray())
            {
                Wake(g);
            }
        }

        public static void Tap()
        {
            tapped = true;
        }

        public static void Step(float dt)
        {
            Time.deltaTime = dt * Time.timeScale;
            Input.mouseDown = tapped;
            tapped = false;
            foreach (MonoBehaviour b in Active<MonoBehaviour>())
            {
                if (!b.started && Alive(b))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            Each("Update");
            foreach (MonoBehaviour b in Active<MonoBehaviour>())
            {
                foreach (Coroutine c in b.coroutines.ToArray())
                {
                    if (b.coroutines.Contains(c) && Alive(b) && !c.Next(Time.deltaTime))
                    {
                        b.coroutines.Remove(c);
                    }
                }
            }
            // Physics runs once per Step with the frame's scaled delta, after Update and
            // coroutines; Unity steps 2D physics in FixedUpdate at its own fixed interval.
            Physics();
            Each("LateUpdate");
            Input.mouseDown = false;
        }

        internal static List<T> Active<T>() where T : Behaviour => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().Where(b => b.enabled).ToList();
        static void Each(string message)
        {
            foreach (MonoBehaviour b in Active<MonoBehaviour>())
            {
                if (Alive(b))
                {
                    Send(b, message);
                }
            }
        }

        static bool Alive(Behaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        internal static void Send(Component c, string message, params object[] args)
        {
            if (!methods.TryGetValue((c.GetType(), message), out MethodInfo m))
            {
                methods[(c.GetType(), message)] = m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            if (m != null && !c.destroyed)
            {
                m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
        }

        internal static void Wake(GameObject g)
        {
            if (loading || g.destroyed || !g.activeInHierarchy)
            {
                return;
            }
            foreach (Behaviour b in g.components.OfType<Behaviour>().ToArray())
            {
                if (!b.awake)
                {
                    b.awake = true;
                    Send(b, "Awake");
                }
                if (b.enabled && !b.on && !b.destroyed)
                {
                    b.on = true;
                    Send(b, "OnEnable");
                }
            }
            foreach (Transform t in g.transform.children.ToArray())
            {
                Wake(t.gameObject);
            }
        }

        internal static void Sleep(GameObject g)
        {
            foreach (Behaviour b in g.components.OfType<Behaviour>().ToArray())
            {
                (b as MonoBehaviour)?.coroutines.Clear();
                Disable(b);
            }
            foreach (Transform t in g.transform.children.ToArray())
            {
                Sleep(t.gameObject);
            }
        }

        internal static void Disable(Behaviour b)
        {
            if (b.on)
            {
                b.on = false;
                Send(b, "OnDisable");
            }
        }

        internal static void Destroy(Object o)
        {
            if (o is GameObject g && g)
            {
                Sleep(g);
                foreach (Transform t in g.transform.children.ToArray())
                {
                    Destroy(t.gameObject);
                }
                g.transform.parent = null;
                objects.Remove(g);
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
            else if (o is Component c && c)
            {
                if (c is Behaviour b)
                {
                    Disable(b);
                }
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }

        internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            loading = true;
            GameObject copy = Copy(original, null, map);
            foreach (Component c in map.Values.OfType<Component>())
            {
                foreach (FieldInfo f in Fields(c.GetType()))
                {
                    if (f.GetValue(c) is Object v && map.TryGetValue(v, out Object mine))
                    {
                        f.SetValue(c, mine);
                    }
                }
            }
            loading = false;
            copy.name = original.name + "(Clone)";
            copy.transform.parent = parent;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Wake(copy);
            return copy;
        }

        static GameObject Copy(GameObject g, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(g.name) { tag = g.tag, layer = g.layer, activeSelf = g.activeSelf };
            copy.transform.parent = parent;
            copy.transform.localPosition = g.transform.localPosition;
            copy.transform.localScale = g.transform.localScale;
            copy.transform.rotation = g.transform.rotation;
            map[g] = copy;
            map[g.transform] = copy.transform;
            foreach (Component c in g.components.Where(c => !(c is Transform)))
            {
                Component n = (Component)Activator.CreateInstance(c.GetType());
                foreach (FieldInfo f in Fields(c.GetType()))
                {
                    // Copies every instance field, private and unserialized ones included; Unity's
                    // Instantiate carries over only serialized fields.
                    f.SetValue(n, f.GetValue(c));
                }
                copy.Add(n);
                if (c is Behaviour b)
                {
                    ((Behaviour)n).enabled = b.enabled;
                }
                map[c] = n;
            }
            foreach (Transform t in g.transform.children)
            {
                Copy(t.gameObject, copy.transform, map);
            }
            return copy;
        }

        static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (Type t = type; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    yield return f;
                }
            }
        }

        static void Physics()
        {
            float dt = Time.deltaTime;
            List<BoxCollider2D> colliders = Active<BoxCollider2D>(), solids = colliders.Where(c => !c.isTrigger).ToList();
            foreach (BoxCollider2D c in solids)
            {
                Rigidbody2D rb = c.GetComponent<Rigidbody2D>();
                if (rb != null && !rb.isKinematic)
                {
                    rb.velocity.y += Physics2D.gravity.y * rb.gravityScale * dt;
                    Move(c, solids, rb, rb.velocity.x * dt, 0);
                    Move(c, solids, rb, 0, rb.velocity.y * dt);
                }
            }
            HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>(), overlapping = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            foreach (BoxCollider2D c in solids.Where(c => c.GetComponent<Rigidbody2D>() != null))
            {
                foreach (BoxCollider2D s in solids.Where(s => s != c && Overlap(c, s, 0.01f)))
                {
                    touching.Add((c, s));
                }
            }
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    BoxCollider2D a = colliders[i], b = colliders[j];
                    Rigidbody2D body = Body(a.transform);
                    // Pairs a trigger with any other collider even when neither has a Rigidbody2D;
                    // Unity sends trigger messages only when one of the pair has a body.
                    if ((a.isTrigger || b.isTrigger) && (body == null || body != Body(b.transform)) && Overlap(a, b, -0.001f))
                    {
                        overlapping.Add((a, b));
                    }
                }
            }
            foreach ((BoxCollider2D a, BoxCollider2D b) in touching.Except(contacts).ToList())
            {
                // Only the enter message of a collision is sent, and no Stay message at all; Unity
                // also sends OnCollisionStay2D, OnCollisionExit2D and OnTriggerStay2D.
                Send2(a, b, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject }, new Collision2D { gameObject = a.gameObject });
            }
            foreach ((BoxCollider2D a, BoxCollider2D b) in overlapping.Except(triggers).ToList())
            {
                Send2(a, b, "OnTriggerEnter2D", b, a);
            }
            foreach ((BoxCollider2D a, BoxCollider2D b) in triggers.Except(overlapping).ToList())
            {
                Send2(a, b, "OnTriggerExit2D", b, a);
            }
            contacts = touching;
            triggers = overlapping;
        }

        static void Send2(BoxCollider2D a, BoxCollider2D b, string message, object toA, object toB)
        {
            foreach ((BoxCollider2D to, object arg) in new[] { (a, toA), (b, toB) })
            {
                foreach (MonoBehaviour m in to.gameObject.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (a && b)
                    {
                        Send(m, message, arg);
                    }
                }
            }
        }

        static Rigidbody2D Body(Transform t) => t == null ? null : t.GetComponent<Rigidbody2D>() ?? Body(t.parent);

        static bool Overlap(BoxCollider2D a, BoxCollider2D b, float margin)
        {
            Vector3 d = a.transform.position - b.transform.position;
            return Math.Abs(d.x) < a.half.x + b.half.x + margin && Math.Abs(d.y) < a.half.y + b.half.y + margin;
        }

        static void Move(BoxCollider2D c, List<BoxCollider2D> solids, Rigidbody2D rb, float dx, float dy)
        {
            if (dx == 0 && dy == 0)
            {
                return;
            }
            c.transform.position += new Vector3(dx, dy, 0);
            foreach (BoxCollider2D s in solids.Where(s => s != c && Overlap(c, s, -0.001f)))
            {
                Vector3 p = c.transform.position, q = s.transform.position;
                if (dx != 0)
                {
                    p.x = q.x - Math.Sign(dx) * (c.half.x + s.half.x);
                    rb.velocity.x = 0;
                }
                else
                {
                    p.y = q.y - Math.Sign(dy) * (c.half.y + s.half.y);
                    rb.velocity.y = 0;
                }
                c.transform.position = p;
            }
        }
    }
}
