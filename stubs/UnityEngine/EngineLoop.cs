// Stand-in for the Unity player's frame loop: Start/FixedUpdate/Update/LateUpdate, coroutines, Invoke and Destroy, stepped with a fixed time step so runs repeat.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { internal readonly float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }
    public sealed class WaitUntil : CustomYieldInstruction { readonly Func<bool> p; public WaitUntil(Func<bool> p) { this.p = p; } public override bool keepWaiting => !p(); }
    public sealed class WaitWhile : CustomYieldInstruction { readonly Func<bool> p; public WaitWhile(Func<bool> p) { this.p = p; } public override bool keepWaiting => p(); }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour Owner;
        internal IEnumerator Routine;
        internal string MethodName;
        internal readonly Stack<IEnumerator> Stack = new Stack<IEnumerator>();
        internal float WakeTime;
        internal bool EndOfFrame;
        internal Coroutine WaitingFor;
        internal bool Done;
    }

    /// <summary>
    /// The player's loop. Step() runs one frame: Start for new scripts, FixedUpdate, Update, coroutines and Invokes, LateUpdate,
    /// end-of-frame coroutines, then the frame's Destroy calls. Each frame advances Time by FrameTime.
    /// </summary>
    public static class EngineLoop
    {
        public static float FrameTime = 1f / 30f;
        static readonly List<Behaviour> behaviours = new List<Behaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour mb, string method, float at, float repeat)> invokes = new List<(MonoBehaviour, string, float, float)>();
        static readonly List<(Object obj, float at)> destroyQueue = new List<(Object, float)>();
        static readonly List<Action> frameActions = new List<Action>();

        public static int FrameCount { get; private set; }
        /// <summary>Real milliseconds each frame waits, so other threads (the network) keep pace; 0: frames run at once.</summary>
        public static int SleepMs = 0;

        /// <summary>Runs an action on the game's thread at the start of each frame (used by code that must not run on other threads).</summary>
        public static void OnFrame(Action a) { lock (frameActions) frameActions.Add(a); }

        public static void Run(int frames) { for (int i = 0; i < frames; i++) Step(); }
        /// <summary>Steps frames until the condition holds or maxFrames pass; tells whether it held.</summary>
        public static bool RunUntil(Func<bool> done, int maxFrames)
        {
            for (int i = 0; i < maxFrames; i++) { if (done()) return true; Step(); }
            return done();
        }

        public static void Step()
        {
            if (SleepMs > 0) System.Threading.Thread.Sleep(SleepMs);
            FrameCount++;
            Time.Advance(FrameTime);
            Action[] acts; lock (frameActions) acts = frameActions.ToArray();
            foreach (var a in acts) a();
            foreach (var b in behaviours.ToArray())
                if (!b.started && Live(b)) { b.started = true; if (b is MonoBehaviour mb) Messages.Call(mb, "Start"); }
            foreach (var b in behaviours.ToArray())
                if (b.started && Live(b) && b is MonoBehaviour mb) Messages.Call(mb, "FixedUpdate"); // one fixed step a frame
            foreach (var b in behaviours.ToArray())
                if (b.started && Live(b) && b is MonoBehaviour mb) Messages.Call(mb, "Update");
            StepCoroutines(false);
            foreach (var inv in invokes.Where(i => i.at <= Time.time).ToArray())
            {
                invokes.Remove(inv);
                if (!inv.mb) continue;
                if (inv.repeat > 0) invokes.Add((inv.mb, inv.method, inv.at + Math.Max(inv.repeat, FrameTime), inv.repeat)); // a repeat rate of 0 calls once
                Messages.Call(inv.mb, inv.method);
            }
            foreach (var b in behaviours.ToArray())
                if (b.started && Live(b) && b is MonoBehaviour mb) Messages.Call(mb, "LateUpdate");
            StepCoroutines(true);
            foreach (var d in destroyQueue.Where(d => d.at <= Time.time).ToArray())
            {
                destroyQueue.Remove(d);
                DestroyNow(d.obj);
            }
        }

        static bool Live(Behaviour b) => !b.destroyed && b.enabled && b.awoken && b.gameObject.activeInHierarchy;

        internal static void Register(Behaviour b) => behaviours.Add(b);

        internal static void ScheduleDestroy(Object o, float t) => destroyQueue.Add((o, Time.time + t));

        internal static void DestroyNow(Object o)
        {
            if (o is null || o.destroyed) return;
            if (o is GameObject go)
            {
                foreach (var t in go.transform.SelfAndDescendants().Reverse().ToArray())
                {
                    foreach (var c in t.gameObject.components.ToArray()) DestroyComponent(c);
                    t.gameObject.destroyed = true;
                }
                go.transform.parent?.RemoveChild(go.transform);
                GameObject.SetRoot(go, false);
            }
            else if (o is Component c) { if (!(c is Transform)) { DestroyComponent(c); c.gameObject.components.Remove(c); } }
            else o.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c is Behaviour b)
            {
                Messages.SetEnabledState(b, false);
                if (b.awoken && b is MonoBehaviour mb) Messages.Call(mb, "OnDestroy");
                behaviours.Remove(b);
                StopCoroutines(b as MonoBehaviour, x => true);
                invokes.RemoveAll(i => i.mb == (object)b);
            }
            c.destroyed = true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name = null)
        {
            if (routine == null) return null;
            var co = new Coroutine { Owner = owner, Routine = routine, MethodName = name };
            co.Stack.Push(routine);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (var c in coroutines.Where(c => c.Owner == (object)owner && which(c)).ToArray()) { c.Done = true; coroutines.Remove(c); }
        }
        internal static void StopCoroutinesOf(GameObject go)
        {
            foreach (var c in coroutines.Where(c => c.Owner.gameObject == go).ToArray()) { c.Done = true; coroutines.Remove(c); }
        }

        static void StepCoroutines(bool endOfFrame)
        {
            foreach (var co in coroutines.ToArray())
            {
                if (co.Done || co.EndOfFrame != endOfFrame) continue;
                if (co.WaitingFor != null && !co.WaitingFor.Done) continue;
                if (co.WakeTime > Time.time) continue;
                Advance(co);
            }
        }

        // Runs the coroutine to its next yield and records what it waits for.
        static void Advance(Coroutine co)
        {
            co.WaitingFor = null; co.EndOfFrame = false; co.WakeTime = 0;
            while (co.Stack.Count > 0)
            {
                var top = co.Stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); more = false; co.Stack.Clear(); break; }
                if (!more) { co.Stack.Pop(); continue; }
                var y = top.Current;
                if (y is WaitForSeconds w) { co.WakeTime = Time.time + w.seconds; return; }
                if (y is WaitForEndOfFrame) { co.EndOfFrame = true; return; }
                if (y is Coroutine other) { if (!other.Done) { co.WaitingFor = other; return; } continue; }
                if (y is IEnumerator nested) { co.Stack.Push(nested); continue; }
                // WaitForFixedUpdate therefore resumes in the next frame's pass after Update, not
                // right after FixedUpdate as in Unity.
                return; // null, WaitForFixedUpdate, WWW and the rest: the next frame
            }
            co.Done = true;
            coroutines.Remove(co);
        }

        internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat) => invokes.Add((mb, method, Time.time + time, repeat));
        internal static void CancelInvoke(MonoBehaviour mb, string method) => invokes.RemoveAll(i => i.mb == (object)mb && (method == null || i.method == method));
        internal static bool IsInvoking(MonoBehaviour mb, string method) => invokes.Any(i => i.mb == (object)mb && (method == null || i.method == method));
    }

    public static class Time
    {
        static float now;
        /// <summary>
        /// Every frame lasts exactly FrameTime scaled by timeScale, however long it really took,
        /// where Unity measures the elapsed time.
        /// </summary>
        internal static void Advance(float dt) { unscaledDeltaTime = dt; deltaTime = dt * timeScale; now += deltaTime; realtimeSinceStartup += dt; unscaledTime += dt; frameCount++; }
        public static float time => now;
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        /// <summary>
        /// Unlike Unity, no smoothing: this is the last deltaTime.
        /// </summary>
        public static float smoothDeltaTime => deltaTime;
        public static float timeScale { get; set; } = 1;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        /// <summary>The frame clock too, so runs repeat.</summary>
        public static float realtimeSinceStartup { get; private set; }
        /// <summary>
        /// Loading a level does not reset this clock, unlike Unity, so it equals time.
        /// </summary>
        public static float timeSinceLevelLoad => now;
        public static int frameCount { get; private set; }
    }

    /// <summary>Clones an object tree for Instantiate: components get their public and [SerializeField] fields, references inside the tree pointing at the copies.</summary>
    internal static class Cloner
    {
        internal static Object Clone(Object original, Transform parent, bool worldStays)
        {
            if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                var copy = (Object)Activator.CreateInstance(original.GetType());
                CopyFields(original, copy, new Dictionary<Object, Object>());
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            var pairs = new List<(Component src, Component dst)>();
            var root = Build(srcGo, map, pairs);
            root.name = srcGo.name + "(Clone)";
            foreach (var (src, dst) in pairs) if (!(src is Transform)) CopyFields(src, dst, map);
            if (parent != null) root.transform.SetParent(parent, worldStays);
            // awake once the whole tree is built
            if (root.activeInHierarchy) root.transform.HierarchyActiveChangedFromClone();
            return original is GameObject ? root : map[original];
        }

        static GameObject Build(GameObject src, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var go = new GameObject(src.name) { layer = src.layer, tag = src.tag };
            go.SetActiveSilently(src.activeSelf);
            map[src] = go; map[src.transform] = go.transform;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            pairs.Add((src.transform, go.transform));
            foreach (var c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType());
                nc.Attach(go);
                if (nc is Behaviour nb) { nb.SetEnabledSilently(((Behaviour)c).enabled); EngineLoop.Register(nb); }
                go.components.Add(nc);
                map[c] = nc;
                pairs.Add((c, nc));
            }
            foreach (Transform ch in src.transform)
            {
                var cg = Build(ch.gameObject, map, pairs);
                cg.transform.SetParentSilently(go.transform);
            }
            return go;
        }

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            for (var t = src.GetType(); t != null && t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly) continue;
                    // Auto-property backing fields are private and carry no SerializeField, so
                    // settings kept in properties (a camera's size, a renderer's materials) are
                    // not copied, while Unity copies a built-in component's whole state.
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
                    f.SetValue(dst, Remap(f.GetValue(src), map));
                }
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out var n) ? n : o;
            if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
            {
                var na = (Array)a.Clone();
                for (int i = 0; i < na.Length; i++) na.SetValue(Remap(na.GetValue(i), map), i);
                return na;
            }
            // a list of objects or of serializable entries (an event's delegates) is the copy's own, as the engine's copy makes it
            if (v is IList l && v.GetType().IsGenericType && (typeof(Object).IsAssignableFrom(v.GetType().GetGenericArguments()[0]) || IsSerializableEntry(v.GetType().GetGenericArguments()[0])))
            {
                var nl = (IList)Activator.CreateInstance(v.GetType());
                foreach (var x in l) nl.Add(x != null && IsSerializableEntry(x.GetType()) ? CopyEntry(x, map) : Remap(x, map));
                return nl;
            }
            // Arrays and lists of other element types, and a [Serializable] class held directly in
            // a field, come back as the same reference, so original and copy share them; Unity
            // gives the copy its own values.
            return v;
        }

        /// <summary>A class of the game's or a plug-in's marked [Serializable]: the engine copies its value, not the reference.</summary>
        static bool IsSerializableEntry(Type t) => t.IsClass && !typeof(Object).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly;

        static object CopyEntry(object entry, Dictionary<Object, Object> map)
        {
            var copy = Activator.CreateInstance(entry.GetType(), true);
            CopyFields(entry, copy, map);
            return copy;
        }
    }
}
