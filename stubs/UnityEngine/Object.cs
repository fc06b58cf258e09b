// Stand-in for the game engine (UnityEngine), plain and headless: objects, components, the
// messages the engine sends, and coroutines. Written from what the game's scripts call.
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
        public virtual string name { get; set; }

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Destruction takes effect at once here, children included, unlike Unity, where Destroy is
        /// carried out only after the current Update loop.
        /// </summary>
        public static void Destroy(GameObject obj) => obj.Destroy();
        public static void DontDestroyOnLoad(GameObject obj) => obj.kept = true;
    }

    public class GameObject : Object
    {
        /// <summary>
        /// Find searches this list, so inactive objects are found too, unlike Unity's
        /// GameObject.Find, which returns only active ones.
        /// </summary>
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        /// <summary>Finds a live object by name, active or not (the host looks objects up with it).</summary>
        public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name);

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            // While a scene is set up, Awake waits until the whole setup has run.
            if (!Application.isLoading && activeSelf && c is MonoBehaviour mb) mb.Wake();
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        internal IEnumerable<MonoBehaviour> behaviours => components.OfType<MonoBehaviour>().ToArray();

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            activeSelf = value;
            if (Application.isLoading) return;
            foreach (var mb in behaviours)
                if (value) mb.Wake(); else mb.Sleep();
        }

        /// <summary>Calls the named method, public or private, on each behaviour of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (var mb in behaviours) received |= mb.Send(methodName, value);
            // A missing receiver is only logged as an ordinary message here, while Unity by
            // default reports it as an error.
            if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        internal void Destroy()
        {
            if (destroyed) return;
            foreach (var child in Enumerable.Range(0, transform.childCount).Select(transform.GetChild).ToArray())
                child.gameObject.Destroy();
            if (activeSelf)
                foreach (var mb in behaviours) if (mb.awoken) mb.Sleep();
            transform.parent = null;
            destroyed = true;
            components.ForEach(c => c.destroyed = true);
            all.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field here: setting it sends no OnEnable or OnDisable, and Wake ignores it,
        /// unlike Unity, where enabled drives those messages.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Coroutine.Start(this, routine, null);
        public Coroutine StartCoroutine(string methodName) =>
            Coroutine.Start(this, (IEnumerator)Method(methodName).Invoke(this, null), methodName);

        public void StopCoroutine(string methodName)
        {
            foreach (var c in Coroutine.running.Where(c => c.owner == this && c.name == methodName)) c.done = true;
        }
        public void StopCoroutine(Coroutine routine) => routine.done = true;

        public void Invoke(string methodName, float time) => Application.invokes.Add((this, methodName, Time.time + time));
        public void CancelInvoke(string methodName) => Application.invokes.RemoveAll(i => i.owner == this && i.method == methodName);

        internal void Wake()
        {
            if (!awoken) { awoken = true; Send("Awake"); }
            if (!destroyed) Send("OnEnable");
        }

        internal void Sleep()
        {
            Send("OnDisable");
            foreach (var c in Coroutine.running.Where(c => c.owner == this)) c.done = true;
        }

        MethodInfo Method(string name)
        {
            var key = (GetType(), name);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return m;
        }

        /// <summary>Sends a message as the engine does: an exception is printed and the game goes on.</summary>
        internal bool Send(string message, object value = null)
        {
            var m = Method(message);
            if (m == null) return false;
            try
            {
                if (m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }) is IEnumerator routine) StartCoroutine(routine);
            }
            catch (Exception e)
            {
                Debug.LogException(e is TargetInvocationException t ? t.InnerException : e);
            }
            return true;
        }
    }

    public sealed class Coroutine
    {
        internal static readonly List<Coroutine> running = new List<Coroutine>();
        internal MonoBehaviour owner;
        internal string name;
        internal bool done;
        IEnumerator routine;
        float wakeAt;
        int frame;

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string name)
        {
            var c = new Coroutine { owner = owner, routine = routine, name = name };
            running.Add(c);
            c.Step();
            return c;
        }

        // Waits on WaitForSeconds, or one frame on anything else (null).
        internal bool due => !done && Time.frameCount > frame && Time.Reached(wakeAt);

        internal void Step()
        {
            try
            {
                if (!routine.MoveNext()) { done = true; return; }
            }
            catch (Exception e)
            {
                done = true;
                Debug.LogException(e);
                return;
            }
            frame = Time.frameCount;
            wakeAt = Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
