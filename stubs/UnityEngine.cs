// Stand-in for the Unity engine's scene objects: GameObject, components, the hierarchy, the
// lifecycle messages (Awake, OnEnable, Start, Update, OnDisable), Invoke, SendMessage and the
// frame loop that a scene runs on. Not the engine: only what the game's scripts and its start call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity, this stub has no == overload, so a destroyed object never compares equal to
    /// null. Only destroyed and activeInHierarchy show the destruction.
    /// </summary>
    public class Object
    {
        static int lastId;
        internal readonly int id = ++lastId;
        string _name;
        internal bool destroyed;
        public virtual string name { get => _name; set => _name = value; }
        public override string ToString() => name;

        /// <summary>A separate copy of an object with its children and components, at the scene's root.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            // The cast makes any original that is not a GameObject throw InvalidCastException.
            // Unity's Instantiate also copies a component with its GameObject and returns the
            // copied component.
            GameObject copy = ((GameObject)(Object)original).CloneInto(null);
            EngineLoop.Refresh(copy);
            return (T)(Object)copy;
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj) => EngineLoop.destroyQueue.Add(obj);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            // Every GameObject here gets a RectTransform, where Unity gives a plain Transform
            // outside UI. CloneInto and the trigger test rely on this cast.
            transform = new RectTransform { gameObject = this };
            components.Add(transform);
            EngineLoop.roots.Add(transform);
        }

        /// <summary>The active object with this name.</summary>
        public static GameObject Find(string name) =>
            EngineLoop.Scene().FirstOrDefault(go => go.name == name && go.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            EngineLoop.Refresh(this);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            EngineLoop.Refresh(this);
            return c;
        }

        /// <summary>Calls the method on every MonoBehaviour of this object, private ones too.</summary>
        public void SendMessage(string methodName) => SendMessage(methodName, null);

        public void SendMessage(string methodName, object value)
        {
            if (!EngineLoop.Send(this, methodName, value == null ? new object[0] : new[] { value }))
                Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        internal GameObject CloneInto(Transform parent)
        {
            GameObject copy = new GameObject(name + "(Clone)") { tag = tag, active = active };
            copy.transform.SetParent(parent, false);
            RectTransform from = (RectTransform)transform, to = (RectTransform)copy.transform;
            to.localPosition = from.localPosition;
            to.rotation = from.rotation;
            to.sizeDelta = from.sizeDelta;
            foreach (Component c in components.Skip(1))
                copy.components.Add(c.CloneFor(copy));
            foreach (Transform child in transform)
                child.gameObject.CloneInto(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public void SendMessage(string methodName) => gameObject.SendMessage(methodName);

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            foreach (GameObject go in EngineLoop.Tree(transform))
                if (includeInactive || go.activeInHierarchy)
                    found.AddRange(go.components.OfType<T>());
            return found.ToArray();
        }

        internal virtual Component CloneFor(GameObject owner)
        {
            // A shallow copy: fields pointing at objects in the original hierarchy still point
            // there, while Unity remaps such references to the matching objects of the copy.
            Component c = (Component)MemberwiseClone();
            c.gameObject = owner;
            if (c is MonoBehaviour mb) mb.awoken = mb.started = mb.live = false;
            return c;
        }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        public virtual bool enabled { get => _enabled; set => _enabled = value; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, live;

        public override bool enabled
        {
            get => base.enabled;
            set { base.enabled = value; EngineLoop.Refresh(gameObject); }
        }

        public void Invoke(string methodName, float time) => EngineLoop.Schedule(this, methodName, time, 0);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            EngineLoop.Schedule(this, methodName, time, repeatRate);

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) EngineLoop.coroutines.Add(routine);
            return new Coroutine();
        }

        public static void print(object message) => Debug.Log(message);
    }

    public class Coroutine { }

    /// <summary>Resumes a coroutine at the end of the frame.</summary>
    public class WaitForEndOfFrame { }

    public class Transform : Component, IEnumerable
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPosition;
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Transform parent => _parent;
        public int childCount => children.Count;
        List<Transform> siblings => _parent == null ? EngineLoop.roots : _parent.children;

        public Vector3 position
        {
            // World position is the sum of local positions up the chain. Parent rotation and
            // scale, which Unity applies, are ignored.
            get => _parent == null ? localPosition : _parent.position + localPosition;
            set => localPosition = _parent == null ? value : value - _parent.position;
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 world = position;
            siblings.Remove(this);
            _parent = newParent;
            siblings.Add(this);
            if (worldPositionStays) position = world;
            EngineLoop.Refresh(gameObject);
        }

        public Transform GetChild(int index) => children[index];
        public int GetSiblingIndex() => siblings.IndexOf(this);

        public void SetSiblingIndex(int index)
        {
            List<Transform> list = siblings;
            list.Remove(this);
            list.Insert(Math.Clamp(index, 0, list.Count), this);
        }

        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

        public void DetachChildren()
        {
            foreach (Transform child in children.ToArray())
                child.SetParent(null, true);
        }

        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }

        public Vector2 anchoredPosition
        {
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }

        internal bool Contains(Vector2 point)
        {
            Vector3 c = position;
            return Math.Abs(point.x - c.x) <= sizeDelta.x / 2 && Math.Abs(point.y - c.y) <= sizeDelta.y / 2;
        }

        internal bool Overlaps(RectTransform other)
        {
            Vector3 a = position, b = other.position;
            return Math.Abs(a.x - b.x) < (sizeDelta.x + other.sizeDelta.x) / 2
                && Math.Abs(a.y - b.y) < (sizeDelta.y + other.sizeDelta.y) / 2;
        }
    }

    /// <summary>
    /// The scene and its frame loop: the start calls Frame at a fixed step of game time.
    /// </summary>
    public static class EngineLoop
    {
        /// <summary>A power of two, so that sums of frame times stay exact.</summary>
        public const float step = 1f / 64;
        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<IEnumerator> coroutines = new List<IEnumerator>();
        static readonly List<(MonoBehaviour target, string method, double due, float repeat)> invokes =
            new List<(MonoBehaviour, string, double, float)>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static long frameCount;
        internal static double time => frameCount * (double)step;

        /// <summary>Empties the scene, the clock and the loaded preferences.</summary>
        public static void Reset()
        {
            roots.Clear(); destroyQueue.Clear(); coroutines.Clear(); invokes.Clear();
            touching.Clear(); keysDown.Clear(); frameCount = 0;
            PlayerPrefs.Unload();
            Application.quitting = false;
        }

        /// <summary>The key counts as pressed during the next frame.</summary>
        public static void PressKey(KeyCode key) => keysDown.Add(key);

        internal static IEnumerable<GameObject> Tree(Transform top)
        {
            yield return top.gameObject;
            foreach (Transform child in top)
                foreach (GameObject go in Tree(child))
                    yield return go;
        }

        /// <summary>Every object of the scene, in drawing order.</summary>
        internal static IEnumerable<GameObject> Scene() => roots.ToArray().SelectMany(Tree);

        internal static void Refresh(GameObject top)
        {
            foreach (GameObject go in Tree(top.transform).ToArray())
                foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
                {
                    bool inScene = go.activeInHierarchy;
                    if (inScene && !mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
                    bool on = go.activeInHierarchy && mb.enabled;
                    if (on && !mb.live) { mb.live = true; Call(mb, "OnEnable"); }
                    else if (!on && mb.live) { mb.live = false; Call(mb, "OnDisable"); }
                }
        }

        static MethodInfo Find(Type type, string name, int args)
        {
            for (; type != null; type = type.BaseType)
            {
                MethodInfo m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
                if (m != null) return m;
            }
            return null;
        }

        static bool Call(MonoBehaviour mb, string name, params object[] args)
        {
            MethodInfo m = Find(mb.GetType(), name, args.Length);
            if (m == null) return false;
            try { m.Invoke(mb, args); }
            catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); }
            return true;
        }

        internal static bool Send(GameObject go, string name, object[] args)
        {
            bool received = false;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
                received |= Call(mb, name, args);
            return received;
        }

        internal static void Schedule(MonoBehaviour mb, string method, float delay, float repeat) =>
            invokes.Add((mb, method, time + delay, repeat));

        /// <summary>One frame: Start, triggers, Update, due Invokes, then the end of the frame.</summary>
        public static void Frame()
        {
            frameCount++;
            List<MonoBehaviour> running = Scene().SelectMany(go => go.components.OfType<MonoBehaviour>()).Where(mb => mb.live).ToList();
            foreach (MonoBehaviour mb in running)
                if (mb.live && !mb.started) { mb.started = true; Call(mb, "Start"); }
            Triggers();
            foreach (MonoBehaviour mb in running)
                if (mb.live) Call(mb, "Update");
            LeanTween.Update();
            foreach (var call in invokes.Where(i => i.due <= time).ToList())
            {
                invokes.Remove(call);
                if (call.target.gameObject.destroyed) continue;
                if (call.repeat > 0) invokes.Add((call.target, call.method, call.due + call.repeat, call.repeat));
                Call(call.target, call.method);
            }
            // Every coroutine resumes once per frame after the Invokes, whatever it yielded, so
            // WaitForSeconds is not waited out as in Unity. Coroutines also keep running after
            // their object is deactivated or destroyed, where Unity stops them.
            foreach (IEnumerator routine in coroutines.ToList())
                if (!routine.MoveNext()) coroutines.Remove(routine);
            // Only GameObjects are removed here; a Component passed to Destroy is dropped from the
            // queue and stays, unlike Unity. OnDestroy is never called, only OnDisable through
            // SetActive.
            foreach (GameObject go in destroyQueue.OfType<GameObject>().ToList())
            {
                go.SetActive(false);
                go.destroyed = true;
                (go.transform.parent == null ? roots : go.transform.parent.children).Remove(go.transform);
            }
            destroyQueue.Clear();
            keysDown.Clear();
        }

        /// <summary>OnTriggerEnter2D to both objects when two active colliders' rects start to overlap.</summary>
        static void Triggers()
        {
            List<Collider2D> colliders = Scene().Where(go => go.activeInHierarchy)
                .Select(go => go.GetComponent<Collider2D>()).Where(c => c != null && c.enabled).ToList();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.id > b.id) (a, b) = (b, a);
                    // Overlap is tested on the RectTransforms' rects, not on collider shapes, and
                    // needs no Rigidbody2D, unlike Unity's 2D physics.
                    if (((RectTransform)a.transform).Overlaps((RectTransform)b.transform)) now.Add((a, b));
                }
            foreach ((Collider2D a, Collider2D b) in now.Where(pair => !touching.Contains(pair)).ToList())
            {
                Send(a.gameObject, "OnTriggerEnter2D", new object[] { b });
                Send(b.gameObject, "OnTriggerEnter2D", new object[] { a });
            }
            touching = now;
        }

    }
}
