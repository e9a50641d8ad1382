// Stand-in of the Unity engine (not Unity's code): objects, components, the transform hierarchy
// and the frame loop that sends the scripts their messages. The host program builds the scene,
// sets input and physics contacts and runs frames through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name;

        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object other ? this == other : o == null && IsNull(this); }
        public override int GetHashCode() { return base.GetHashCode(); }
        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj) { Engine.destroyQueue.Add(obj); }
        /// <summary>
        /// Does nothing in this stub, which has one scene and no scene loading; Unity marks the
        /// object to survive the loading of another scene.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        /// <summary>Copies the object, its children and their components' fields.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            // Fields are copied shallowly, so a script field that points into the original's
            // hierarchy still points there in the clone; Unity remaps such references to the
            // cloned objects.
            GameObject clone = source.Copy(parent, true);
            // Only the position is applied, and the rotation argument is ignored, where Unity
            // gives the clone that rotation.
            clone.transform.position = position;
            Engine.Awaken(clone.transform.Hierarchy());
            return original is GameObject ? (T)(Object)clone : (T)(Object)clone.GetComponent(original.GetType());
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.ActiveObjects())
                foreach (Component c in go.components)
                    if (c is T t) return t;
            return null;
        }

        internal Object CloneFields() { return (Object)MemberwiseClone(); }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        bool active = true;
        /// <summary>
        /// Any string is accepted as a tag here, unlike Unity, which throws for a tag not defined
        /// in the project.
        /// </summary>
        public string tag = "Untagged";
        public int layer;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>OnEnable/OnDisable for each object whose activeInHierarchy changes; disabling stops coroutines.</summary>
        public void SetActive(bool value)
        {
            if (active == value) return;
            List<GameObject> before = transform.Hierarchy().Where(g => g.activeInHierarchy).ToList();
            active = value;
            if (value && !Engine.loading) Engine.Awaken(transform.Hierarchy().Except(before));
            else if (!value)
            {
                Engine.EndContacts(before);
                foreach (GameObject g in before)
                    foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().Where(mb => mb.awoken).ToList())
                    {
                        mb.routines.Clear();
                        Engine.Send(mb, "OnDisable");
                    }
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent req in type.GetCustomAttributes<RequireComponent>(true))
                foreach (Type t in req.types)
                    if (t != null && GetComponent(t) == null) AddComponent(t);
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy && !Engine.loading && c is MonoBehaviour mb) Engine.Awaken(new[] { mb });
            return c;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        public T GetComponentInChildren<T>()
        {
            foreach (GameObject g in transform.Hierarchy())
                if (g.activeInHierarchy)
                    foreach (Component c in g.components) if (c is T t) return t;
            return default(T);
        }

        public static GameObject Find(string name)
        {
            // Matches the whole name only, whereas Unity's GameObject.Find also accepts a
            // slash-separated path through the hierarchy.
            return Engine.ActiveObjects().FirstOrDefault(g => g.name == name);
        }
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.ActiveObjects().FirstOrDefault(g => g.tag == tag);
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.ActiveObjects().Where(g => g.tag == tag).ToArray();
        }

        internal GameObject Copy(Transform parent, bool root)
        {
            GameObject clone = new GameObject(name + (root ? "(Clone)" : ""));
            clone.tag = tag;
            clone.layer = layer;
            clone.active = active;
            clone.transform.SetParent(parent);
            clone.transform.localPosition = transform.localPosition;
            clone.transform.localEulerAngles = transform.localEulerAngles;
            foreach (Component c in components)
            {
                if (c is Transform) continue;
                Component copy = (Component)c.CloneFields();
                copy.gameObject = clone;
                if (copy is MonoBehaviour mb) mb.ResetEngineState();
                clone.components.Add(copy);
            }
            for (int i = 0; i < transform.childCount; i++) transform.GetChild(i).gameObject.Copy(clone.transform, false);
            return clone;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public new string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal List<Routine> routines = new List<Routine>();
        internal List<KeyValuePair<float, string>> invokes = new List<KeyValuePair<float, string>>();

        internal void ResetEngineState()
        {
            awoken = started = false;
            routines = new List<Routine>();
            invokes = new List<KeyValuePair<float, string>>();
        }

        public static void print(object message) { Debug.Log(message); }

        /// <summary>Calls the named method, private ones too, after the delay in scaled time.</summary>
        public void Invoke(string methodName, float time)
        {
            invokes.Add(new KeyValuePair<float, string>(Engine.time + time, methodName));
        }

        public bool IsInvoking(string methodName)
        {
            return invokes.Any(call => call.Value == methodName);
        }

        /// <summary>Runs to the first yield at once; an inactive object cannot start one.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Routine r = new Routine { body = routine };
            routines.Add(r);
            Engine.Step(this, r);
            return r;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null));
        }
    }

    public class Coroutine { }

    class Routine : Coroutine
    {
        public IEnumerator body;
        public float resumeAt;
        public bool waitsFixed, done;
    }

    /// <summary>Children in order; world position and angles are the parents' plus the local ones.</summary>
    public class Transform : Component
    {
        Transform parentT;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        Vector3 localEuler;

        public Transform parent { get { return parentT; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public Vector3 position
        {
            // World position adds only the parent's position and ignores its rotation and scale,
            // which Unity applies to the local position.
            get { return parentT == null ? localPosition : parentT.position + localPosition; }
            set { localPosition = parentT == null ? value : value - parentT.position; }
        }
        public Vector3 localEulerAngles
        {
            get { return Normalize(localEuler); }
            set { localEuler = value; }
        }
        public Vector3 eulerAngles
        {
            // Angles are summed per axis, where Unity composes rotations; the two agree when all
            // rotations are about one axis, such as z in 2D.
            get { return parentT == null ? localEulerAngles : Normalize(parentT.eulerAngles + localEuler); }
            set { localEuler = parentT == null ? value : value - parentT.eulerAngles; }
        }
        public void Rotate(Vector3 eulers) { localEuler += eulers; }

        /// <summary>Keeps the world position.</summary>
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            Vector3 worldEuler = eulerAngles;
            if (parentT != null) parentT.children.Remove(this);
            parentT = newParent;
            if (newParent != null) newParent.children.Add(this);
            position = world;
            eulerAngles = worldEuler;
        }

        internal IEnumerable<GameObject> Hierarchy()
        {
            yield return gameObject;
            foreach (Transform child in children.ToList())
                foreach (GameObject g in child.Hierarchy()) yield return g;
        }

        static Vector3 Normalize(Vector3 v)
        {
            return new Vector3(Wrap(v.x), Wrap(v.y), Wrap(v.z));
        }
        static float Wrap(float a)
        {
            a %= 360f;
            return a < 0 ? a + 360f : a;
        }
    }

    /// <summary>
    /// The frame loop of the stand-in: Start before the first Update or FixedUpdate, FixedUpdate on
    /// a fixed 0.02 s of scaled time, Update, due Invokes and coroutines every frame, Destroy at
    /// the frame's end. Physics contacts are set by the host.
    /// </summary>
    public static class Engine
    {
        public const float FixedStep = 0.02f;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> destroyQueue = new List<Object>();
        internal static bool loading;
        internal static float time;
        static float fixedDebt;
        static readonly List<GameObject[]> contacts = new List<GameObject[]>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        /// <summary>Every object that exists, active or not, in creation order.</summary>
        public static IEnumerable<GameObject> AllObjects() { return objects.ToList(); }
        internal static IEnumerable<GameObject> ActiveObjects() { return objects.Where(g => g.activeInHierarchy).ToList(); }

        /// <summary>Builds a scene: its scripts wake (Awake, OnEnable) once all fields are set.</summary>
        public static void Load(Action build)
        {
            loading = true;
            try { build(); }
            finally { loading = false; }
            Awaken(objects);
        }

        /// <summary>Forgets the scene and the engine's state, as a new start of the program.</summary>
        public static void Reset()
        {
            objects.Clear();
            destroyQueue.Clear();
            contacts.Clear();
            time = fixedDebt = 0;
            Time.timeScale = 1;
            Time.deltaTime = 0;
            Input.SetMouseButton(false);
            PlayerPrefs.Reload();
        }

        /// <summary>Awake once, then OnEnable, for the scripts of the objects that are active.</summary>
        internal static void Awaken(IEnumerable<GameObject> gos)
        {
            Awaken(gos.Where(g => g.activeInHierarchy).ToList().SelectMany(g => g.components.OfType<MonoBehaviour>().ToList()));
        }

        internal static void Awaken(IEnumerable<MonoBehaviour> behaviours)
        {
            foreach (MonoBehaviour mb in behaviours.ToList())
            {
                if (!mb.awoken)
                {
                    mb.awoken = true;
                    Send(mb, "Awake");
                }
                if (mb.enabled && mb.gameObject.activeInHierarchy) Send(mb, "OnEnable");
            }
        }

        /// <summary>Runs one frame of the given real seconds.</summary>
        public static void Frame(float seconds)
        {
            StartPending();
            float scaled = seconds * Time.timeScale;
            fixedDebt += scaled;
            while (Time.timeScale > 0 && fixedDebt >= FixedStep - 1e-5f)
            {
                fixedDebt -= FixedStep;
                Time.deltaTime = FixedStep;
                foreach (MonoBehaviour mb in Behaviours()) Send(mb, "FixedUpdate");
                foreach (GameObject g in ActiveObjects())
                {
                    Rigidbody2D body = g.GetComponent<Rigidbody2D>();
                    // There is no gravity, drag, force or collision response: a Dynamic body only
                    // moves by its velocity, and contacts come from the host through Contact,
                    // whereas Unity's physics integrates forces and detects contacts itself.
                    if (body != null && body.bodyType == RigidbodyType2D.Dynamic)
                        g.transform.position += (Vector3)(body.velocity * FixedStep);
                }
                foreach (GameObject[] pair in contacts.ToList()) Touch(pair[0], pair[1], "Stay");
                ResumeRoutines(true);
                StartPending();
            }
            time += scaled;
            Time.deltaTime = scaled;
            foreach (MonoBehaviour mb in Behaviours()) Send(mb, "Update");
            foreach (MonoBehaviour mb in Behaviours())
                foreach (KeyValuePair<float, string> call in mb.invokes.ToList())
                    if (call.Key <= time + 1e-5f && mb.invokes.Remove(call) && mb.gameObject.activeInHierarchy)
                        Call(mb, Method(mb.GetType(), call.Value), null);
            ResumeRoutines(false);
            foreach (Object o in destroyQueue.ToList()) DestroyNow(o);
            destroyQueue.Clear();
            Input.EndFrame();
        }

        /// <summary>A physics contact between two objects begins (Enter) or ends (Exit).</summary>
        public static void Contact(GameObject a, GameObject b, bool begins)
        {
            GameObject[] pair = contacts.FirstOrDefault(p => p[0] == a && p[1] == b || p[0] == b && p[1] == a);
            if (begins && pair == null)
            {
                contacts.Add(new[] { a, b });
                Touch(a, b, "Enter");
            }
            else if (!begins && pair != null)
            {
                contacts.Remove(pair);
                Touch(a, b, "Exit");
            }
        }

        internal static void EndContacts(List<GameObject> leaving)
        {
            foreach (GameObject[] pair in contacts.Where(p => leaving.Contains(p[0]) || leaving.Contains(p[1])).ToList())
                Contact(pair[0], pair[1], false);
        }

        /// <summary>OnTriggerXxx2D when either collider is a trigger, else OnCollisionXxx2D; both objects get it.</summary>
        static void Touch(GameObject a, GameObject b, string phase)
        {
            Collider2D ca = a.GetComponent<Collider2D>(), cb = b.GetComponent<Collider2D>();
            if (ca == null || cb == null) return;
            if (phase != "Exit" && (!ca.enabled || !cb.enabled || !a.activeInHierarchy || !b.activeInHierarchy)) return;
            bool trigger = ca.isTrigger || cb.isTrigger;
            string message = (trigger ? "OnTrigger" : "OnCollision") + phase + "2D";
            foreach (MonoBehaviour mb in a.components.OfType<MonoBehaviour>().ToList())
                Send(mb, message, trigger ? (object)cb : new Collision2D(cb));
            foreach (MonoBehaviour mb in b.components.OfType<MonoBehaviour>().ToList())
                Send(mb, message, trigger ? (object)ca : new Collision2D(ca));
        }

        static List<MonoBehaviour> Behaviours()
        {
            return ActiveObjects().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(mb => mb.enabled && mb.started).ToList();
        }

        static void StartPending()
        {
            foreach (MonoBehaviour mb in ActiveObjects().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
                if (mb.enabled && !mb.started && mb.gameObject.activeInHierarchy)
                {
                    mb.started = true;
                    Send(mb, "Start");
                }
        }

        static void ResumeRoutines(bool afterFixedStep)
        {
            foreach (GameObject g in ActiveObjects())
                foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
                    foreach (Routine r in mb.routines.ToList())
                        if (!r.done && r.waitsFixed == afterFixedStep && r.resumeAt <= time + 1e-5f && mb.routines.Contains(r))
                            Step(mb, r);
        }

        internal static void Step(MonoBehaviour mb, Routine r)
        {
            bool more;
            try { more = r.body.MoveNext(); }
            catch (Exception e) { LogException(e); more = false; }
            if (!more)
            {
                r.done = true;
                mb.routines.Remove(r);
                return;
            }
            object wait = r.body.Current;
            r.waitsFixed = wait is WaitForFixedUpdate;
            // Only WaitForSeconds and WaitForFixedUpdate are told apart. Any other yield, such as
            // null or another coroutine, can resume in the same frame's ResumeRoutines pass, where
            // Unity waits for the next frame and, for a yielded coroutine, until that coroutine
            // ends.
            r.resumeAt = wait is WaitForSeconds s ? time + s.seconds : time;
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject g)
            {
                if (g.activeInHierarchy) g.SetActive(false);
                foreach (GameObject each in g.transform.Hierarchy().ToList())
                {
                    foreach (MonoBehaviour mb in each.components.OfType<MonoBehaviour>().ToList()) Send(mb, "OnDestroy");
                    each.destroyed = true;
                    objects.Remove(each);
                }
                g.transform.SetParent(null);
            }
            else if (o is Component c)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }

        internal static MethodInfo Method(Type type, string name)
        {
            string key = type.FullName + "." + name;
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name);
                methods[key] = m;
            }
            return m;
        }

        /// <summary>Sends a message; an exception is logged and the frame goes on, as in Unity.</summary>
        internal static void Send(MonoBehaviour mb, string message, object arg = null)
        {
            MethodInfo m = Method(mb.GetType(), message);
            if (m != null) Call(mb, m, m.GetParameters().Length == 1 ? new[] { arg } : null);
        }

        static void Call(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            if (m == null) return;
            try
            {
                m.Invoke(mb, args);
            }
            catch (TargetInvocationException e) { LogException(e.InnerException); }
        }

        static void LogException(Exception e)
        {
            Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }
    }
}
