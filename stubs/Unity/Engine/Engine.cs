// Stand-in for Unity's player loop (lifecycle, coroutines, Invoke, Destroy, scene loading): not the real engine.
// The host drives it: Engine.Frame() runs one frame, Engine.SceneBuilder builds a scene by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static string pendingScene;

        /// <summary>Builds the objects of the named scene; set by the host.</summary>
        public static Action<string> SceneBuilder;
        /// <summary>The project's Script Execution Order: scripts of a type with a lower number run first (default 0).</summary>
        public static readonly Dictionary<Type, int> ExecutionOrder = new Dictionary<Type, int>();
        /// <summary>Set when the game asks to quit.</summary>
        public static bool QuitRequested;

        internal class Invocation { public MonoBehaviour owner; public string method; public float at, repeat; }

        public static IEnumerable<GameObject> Objects { get { return objects.Where(g => g); } }

        /// <summary>Ends every object, persistent ones too, and clears the clock: a fresh start.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects.ToArray()) if (g && g.transform.parent == null) DestroyNow(g);
            objects.Clear(); invokes.Clear(); routines.Clear(); doomed.Clear();
            pendingScene = null; QuitRequested = false;
            Time.Reset(); Input.Reset(); Physics.Forget();
            Application.loadedLevelName = "";
        }

        /// <summary>Ends the scene's objects but the kept ones and builds the named scene.</summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject g in objects.ToArray()) if (g && g.transform.parent == null && !g.keep) DestroyNow(g);
            objects.RemoveAll(g => !g);
            Application.loadedLevelName = name;
            SceneBuilder?.Invoke(name);
            // Every script gets 0 as the level number, whereas Unity passes the index of the
            // loaded scene.
            foreach (GameObject g in Objects.ToArray()) foreach (Behaviour b in g.GetComponents<Behaviour>()) Call(b, "OnLevelWasLoaded", 0);
        }
        internal static void RequestScene(string name) { pendingScene = name; }

        /// <summary>Runs Start on the scripts that have not started: the first step of a frame,
        /// before the player's input of that frame reaches them.</summary>
        public static void Starts() { Starts(Scripts()); }
        static void Starts(Behaviour[] scripts)
        {
            foreach (Behaviour b in scripts)
                if (!b.started && Runs(b)) { b.started = true; if (Call(b, "Start", null) is IEnumerator e && b is MonoBehaviour m) m.StartCoroutine(e); }
        }

        public static void Frame()
        {
            // One list for the frame: scripts made during it start on the next frame, as before.
            Behaviour[] scripts = Scripts();
            Starts(scripts);
            // FixedUpdate runs exactly once per frame, before the physics step, whereas Unity runs
            // it as often as its fixed timestep fits into the frame's time, which can be zero or
            // several times.
            foreach (Behaviour b in scripts) if (b.started && Runs(b)) Call(b, "FixedUpdate", null);
            Physics.Step();
            foreach (Behaviour b in scripts) if (b.started && Runs(b)) Call(b, "Update", null);
            foreach (Coroutine r in routines.ToArray()) if (!r.done && r.Ready()) r.Step();
            routines.RemoveAll(r => r.done);
            foreach (Invocation i in invokes.OrderBy(i => i.at).ToArray())
            {
                if (!Time.Due(i.at) || !invokes.Contains(i)) continue;
                if (i.repeat < 0) invokes.Remove(i); else i.at += Math.Max(i.repeat, 0.0001f);
                if (i.owner) Call(i.owner, i.method, null);
            }
            foreach (Behaviour b in scripts) if (b.started && Runs(b)) Call(b, "LateUpdate", null);
            foreach (var d in doomed.ToArray()) if (Time.Due(d.Value)) { doomed.Remove(d); DestroyNow(d.Key); }
            objects.RemoveAll(g => !g);
            if (pendingScene != null) { string s = pendingScene; pendingScene = null; LoadScene(s); }
            Time.Advance();
        }

        public static void Frames(int count) { for (int i = 0; i < count && !QuitRequested; i++) Frame(); }
        public static void Wait(float seconds)
        {
            // Counted in whole frames, so the count does not drift with the float clock.
            Frames((int)Math.Ceiling(seconds / Time.Step - 0.001));
        }

        /// <summary>The scripts of the living objects, in the order they run; whether each runs is asked when its turn comes.</summary>
        static Behaviour[] Scripts()
        {
            return objects.Where(g => g).SelectMany(g => g.components.OfType<Behaviour>())
                .OrderBy(b => ExecutionOrder.TryGetValue(b.GetType(), out int order) ? order : 0).ToArray();
        }
        static bool Runs(Behaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

        internal static IEnumerable<GameObject> Tree(GameObject g)
        {
            yield return g;
            foreach (Transform c in g.transform.children.ToArray()) foreach (GameObject d in Tree(c.gameObject)) yield return d;
        }

        /// <summary>Calls a method by name, private ones too, as Unity's messages do; null when absent.</summary>
        public static object Call(Component target, string method, object arg)
        {
            MethodInfo m = Find(target.GetType(), method, arg);
            if (m == null) return null;
            ParameterInfo[] ps = m.GetParameters();
            try { return m.Invoke(target, ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) }); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }
        static MethodInfo Find(Type type, string name, object arg)
        {
            var key = (type, name + (arg == null ? "" : "/1"));
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
            {
                MethodInfo[] cands = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1).ToArray();
                found = cands.FirstOrDefault(m => m.GetParameters().Length == (arg == null ? 0 : 1)) ?? cands.FirstOrDefault();
            }
            return methods[key] = found;
        }

        internal static void Wake(Behaviour b)
        {
            if (!b.awoken) { b.awoken = true; Call(b, "Awake", null); }
            if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnEnable", null);
        }

        internal static void ChangeActivation(GameObject root, Action change)
        {
            GameObject[] tree = Tree(root).ToArray();
            bool[] before = tree.Select(g => g.activeInHierarchy).ToArray();
            change();
            for (int i = 0; i < tree.Length; i++)
            {
                bool now = tree[i].activeInHierarchy;
                if (now == before[i]) continue;
                foreach (Behaviour b in tree[i].components.OfType<Behaviour>().ToArray())
                {
                    if (now) Wake(b);
                    else if (b.awoken && b.enabled) { Call(b, "OnDisable", null); StopCoroutines(b as MonoBehaviour, r => true); }
                }
            }
        }

        internal static void ScheduleDestroy(Object o, float at) { doomed.Add(new KeyValuePair<Object, float>(o, at)); }
        internal static void DestroyNow(Object o)
        {
            if (!o) return;
            if (o is GameObject g)
            {
                foreach (GameObject d in Tree(g).Reverse().ToArray())
                {
                    foreach (Component c in d.components.ToArray()) DestroyComponent(c, d.activeInHierarchy);
                    d.destroyed = true;
                }
                if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
            }
            else if (o is Transform t) DestroyNow(t.gameObject);
            else if (o is Component c) { DestroyComponent(c, c.gameObject.activeInHierarchy); c.gameObject.components.Remove(c); }
            else o.destroyed = true;
        }
        static void DestroyComponent(Component c, bool active)
        {
            if (c is Behaviour b && b.awoken)
            {
                if (active && b.enabled) Call(b, "OnDisable", null);
                Call(b, "OnDestroy", null);
            }
            StopCoroutines(c as MonoBehaviour, r => true);
            invokes.RemoveAll(i => i.owner == c);
            c.destroyed = true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            Coroutine r = new Coroutine(owner, routine);
            if (!owner.gameObject.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started because " + owner.name + " is inactive"); return r; }
            routines.Add(r);
            r.Step();
            return r;
        }
        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            if (owner == null) return;
            foreach (Coroutine r in routines.Where(r => r.owner == (object)owner && which(r)).ToArray()) { r.done = true; routines.Remove(r); }
        }
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly string method;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        float resumeAt;
        Coroutine waitFor;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
            method = routine.GetType().Name.Split('>')[0].TrimStart('<');
        }
        internal bool Holds(IEnumerator e) { return stack.Contains(e); }
        internal bool Ready()
        {
            if (!owner || !owner.gameObject.activeInHierarchy) { done = true; return false; }
            return Time.Due(resumeAt) && (waitFor == null || waitFor.done);
        }
        internal void Step()
        {
            waitFor = null;
            while (!done && stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                if (!top.MoveNext()) { stack.Pop(); continue; }
                object current = top.Current;
                if (current is IEnumerator nested) { stack.Push(nested); continue; }
                if (current is WaitForSeconds w) resumeAt = Time.time + w.seconds;
                else if (current is Coroutine c) waitFor = c;
                return;
            }
            done = true;
        }
    }
}
