// Stand-in for the Unity engine: the frame loop that the host runs, with life cycle, coroutines,
// Invoke, Destroy and Instantiate as Unity does them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        internal sealed class Pending
        {
            internal readonly Object target;
            internal readonly string method;
            internal readonly double at;
            internal Pending(Object target, string method, double at) { this.target = target; this.method = method; this.at = at; }
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static readonly List<Pending> destroys = new List<Pending>();
        internal static double clock;
        internal static int frame;
        internal static bool quit;
        private static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>The host's call for one frame, with the key pressed in it; false once the game has quit.</summary>
        public static bool Frame(KeyCode key = KeyCode.None)
        {
            if (quit) return false;
            frame++;
            // Game time comes from the frame count times Time.deltaTime here, not from real
            // elapsed time as in Unity.
            clock = frame * (double)Time.deltaTime;
            Input.key = key;
            RunStarts();
            // Frame calls only Start and Update on scripts. Unity also calls FixedUpdate,
            // LateUpdate and OnGUI.
            foreach (GameObject g in Live())
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour b && b.started && !b.destroyed && g.activeInHierarchy) Call(b, "Update");
            foreach (Coroutine co in coroutines.ToArray())
                if (coroutines.Contains(co) && frame >= co.notBeforeFrame && clock >= co.resumeAt - 1e-6) Step(co);
            foreach (Pending p in invokes.ToArray())
                if (clock >= p.at - 1e-6 && invokes.Remove(p) && p.target != null) Call((MonoBehaviour)p.target, p.method);
            // Objects made this frame start before the host's input of the next one, as in Unity.
            RunStarts();
            foreach (Pending p in destroys.ToArray())
                if (clock >= p.at - 1e-6 && destroys.Remove(p)) DestroyNow(p.target);
            Input.key = KeyCode.None;
            return !quit;
        }

        /// <summary>Ends every object and clears the clock, the scene and the frame loop, for a new run.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects.ToArray()) DestroyNow(g);
            coroutines.Clear(); invokes.Clear(); destroys.Clear();
            clock = frame = 0;
            quit = false;
            Time.timeScale = 1f;
            SceneManagement.SceneManager.Reset();
        }

        private static IEnumerable<GameObject> Live() => objects.FindAll(g => !g.destroyed && g.activeInHierarchy);

        private static void RunStarts()
        {
            foreach (GameObject g in Live())
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour b && b.awoken && !b.started && !b.destroyed && g.activeInHierarchy)
                    {
                        b.started = true;
                        if (Call(b, "Start") is IEnumerator routine) StartCoroutine(b, routine);
                    }
        }

        internal static object Call(MonoBehaviour b, string name, object arg = null)
        {
            int count = arg == null ? 0 : 1;
            if (!methods.TryGetValue((b.GetType(), name, count), out MethodInfo m))
            {
                for (Type t = b.GetType(); m == null && t != null; t = t.BaseType)
                    m = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
                        x => x.Name == name && x.GetParameters().Length == count);
                methods[(b.GetType(), name, count)] = m;
            }
            try { return m?.Invoke(b, count == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine(owner, routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        // Runs a coroutine up to its next yield; a WaitForSeconds resumes after that much game time,
        // anything else on the next frame.
        private static void Step(Coroutine co)
        {
            if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy || !co.routine.MoveNext())
            {
                coroutines.Remove(co);
                return;
            }
            co.notBeforeFrame = frame + 1;
            // Any yield other than WaitForSeconds, a nested IEnumerator or coroutine included,
            // resumes on the next frame. Unity instead waits for a nested one to finish.
            co.resumeAt = co.routine.Current is WaitForSeconds w ? clock + w.seconds : 0;
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (!b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
        }

        // Wakes what an object's activation reaches, or stops the coroutines and Invokes of what its
        // deactivation reaches.
        internal static void ActivityChanged(GameObject g, bool was)
        {
            if (was == g.activeInHierarchy || g.destroyed) return;
            Walk(g, g.activeInHierarchy);
        }

        private static void Walk(GameObject g, bool active)
        {
            foreach (Component c in g.components.ToArray())
                if (c is MonoBehaviour b && !b.destroyed)
                {
                    if (active) Wake(b);
                    else Stop(b);
                }
            foreach (Transform child in g.transform.children.ToArray())
                if (child.gameObject.activeSelf) Walk(child.gameObject, active);
        }

        /// <summary>
        /// Stopping calls neither OnDisable nor OnDestroy, whereas Unity calls them on deactivation
        /// and on destruction.
        /// </summary>
        private static void Stop(Component c)
        {
            coroutines.RemoveAll(co => ReferenceEquals(co.owner, c));
            invokes.RemoveAll(p => ReferenceEquals(p.target, c));
        }

        internal static void Destroy(Object obj, float t)
        {
            if (!(obj is null)) destroys.Add(new Pending(obj, null, clock + t));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            if (obj is GameObject g)
            {
                foreach (Transform child in g.transform.children.ToArray()) DestroyNow(child.gameObject);
                g.transform.parent?.children.Remove(g.transform);
                foreach (Component c in g.components)
                {
                    c.destroyed = true;
                    Stop(c);
                }
                objects.Remove(g);
                g.destroyed = true;
            }
            else if (obj is Component c && !(obj is Transform))
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                Stop(c);
            }
        }

        internal static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = Clone(source, null, map);
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            if (copy.activeInHierarchy) Walk(copy, true);
            return (T)map[original];
        }

        private static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject g = new GameObject(source.name) { tag = source.tag };
            g.activeSelf = source.activeSelf;
            Transform s = source.transform, t = g.transform;
            t.parent = parent;
            parent?.children.Add(t);
            t.localPosition = s.localPosition;
            t.localScale = s.localScale;
            t.rotation = s.rotation;
            ((RectTransform)t).sizeDelta = ((RectTransform)s).sizeDelta;
            map[source] = g;
            map[s] = t;
            foreach (Component c in source.components)
                if (!(c is Transform))
                {
                    Component made = (Component)Activator.CreateInstance(c.GetType(), true);
                    g.Attach(made);
                    map[c] = made;
                }
            foreach (Transform child in s.children) Clone(child.gameObject, t, map);
            return g;
        }

        // Copies what Unity would serialize: the public fields of the game's components, and the state
        // of the engine's own; references inside the copied hierarchy point at the copies.
        private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            Assembly engine = typeof(Engine).Assembly;
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.IsPublic || t.Assembly == engine) f.SetValue(to, Remap(f.GetValue(from), map));
        }

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (value is Object[] array)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array[i], map), i);
                return copy;
            }
            if (value is Events.UnityEvent e) return e.Remap(d => d.Target is Object target && map.TryGetValue(target, out Object m)
                ? (Events.UnityAction)Delegate.CreateDelegate(typeof(Events.UnityAction), m, d.Method) : d);
            // A List or other value that is not an engine object is copied as the same reference,
            // so original and copy share it. Unity serializes a separate list for the copy.
            return value;
        }
    }
}
