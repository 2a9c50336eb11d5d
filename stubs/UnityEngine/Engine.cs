// Stand-in for the Unity engine's player loop: it keeps the scene's objects, wakes and starts
// scripts, sends them their messages each frame, runs coroutines, and
// switches scenes. The host drives it through StandIn.Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly HashSet<Component> Awoken = new HashSet<Component>();
        internal static readonly HashSet<Component> Started = new HashSet<Component>();
        internal static int Frame;
        internal static bool InFrame, Building;
        // The script whose message or coroutine is running.
        internal static MonoBehaviour Current;
        internal static string PendingLevel;
        internal static AsyncOperation PendingAsync;
        internal static readonly Dictionary<string, Action> SceneBuilders = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        internal static void Reset()
        {
            foreach (var go in Objects.ToList()) go.destroyed = true;
            Objects.Clear(); Awoken.Clear(); Started.Clear();
            Frame = 0; InFrame = false; PendingLevel = null; PendingAsync = null;
            SceneBuilders.Clear();
        }

        internal static MethodInfo Find(Type type, string name, int args)
        {
            if (methods.TryGetValue((type, name, args), out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
            methods[(type, name, args)] = m;
            return m;
        }

        internal static object Call(Component c, string name, params object[] args)
        {
            var m = Find(c.GetType(), name, args.Length);
            if (m == null) return null;
            var previous = Current;
            Current = c as MonoBehaviour;
            try { return m.Invoke(c, args); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
            finally { Current = previous; }
        }

        static void Message(Component c, string name, params object[] args)
        {
            object r = Call(c, name, args);
            if (r is IEnumerator e && c is MonoBehaviour mb) StartCoroutine(mb, e);
        }

        internal static void Send(GameObject go, string name, object arg)
        {
            foreach (var c in go.components.ToList())
                if (c is MonoBehaviour mb && mb.isActiveAndEnabled)
                    Message(c, name, arg == null ? new object[0] : new[] { arg });
        }

        internal static void Added(Component c)
        {
            // Built by the host (outside a frame, or while a scene is built): woken on the next frame.
            if (InFrame && !Building && c.gameObject.activeInHierarchy && Objects.Contains(c.gameObject)) Wake(c);
        }

        static void Wake(Component c)
        {
            if (!Awoken.Add(c)) return;
            if (c is MonoBehaviour mb)
            {
                Message(c, "Awake");
                if (mb.enabled && mb.gameObject.activeInHierarchy && !mb.destroyed) Message(c, "OnEnable");
            }
        }

        static IEnumerable<Component> Tree(GameObject go)
        {
            foreach (var c in go.components.ToList()) yield return c;
            foreach (var child in go.transform.children.ToList())
                foreach (var c in Tree(child.gameObject)) yield return c;
        }

        internal static void ActiveChanged(GameObject go, bool now)
        {
            if (!Objects.Contains(go)) return;
            foreach (var c in Tree(go).ToList())
            {
                if (c.gameObject != go && !c.gameObject.active) continue;
                if (now)
                {
                    if (!Awoken.Contains(c)) Wake(c);
                    else if (c is MonoBehaviour mb && mb.enabled) Message(c, "OnEnable");
                }
                else if (c is MonoBehaviour mb && Awoken.Contains(c))
                {
                    mb.StopAllCoroutines();
                    if (mb.enabled) Message(c, "OnDisable");
                }
            }
        }

        internal static void EnabledChanged(Behaviour b, bool now)
        {
            if (b is MonoBehaviour && Awoken.Contains(b) && b.gameObject.activeInHierarchy)
                Message(b, now ? "OnEnable" : "OnDisable");
        }

        internal static void WakeAll()
        {
            foreach (var go in Objects.ToList())
                if (go.activeInHierarchy)
                    foreach (var c in go.components.ToList()) if (!c.destroyed) Wake(c);
        }

        internal static void DestroyObject(GameObject go)
        {
            foreach (var child in go.transform.children.ToList()) DestroyObject(child.gameObject);
            foreach (var c in go.components.ToList())
                if (c is MonoBehaviour mb && Awoken.Contains(c))
                {
                    mb.StopAllCoroutines();
                    if (mb.isActiveAndEnabled) Message(c, "OnDisable");
                    Message(c, "OnDestroy");
                }
            foreach (var c in go.components) c.destroyed = true;
            go.destroyed = true;
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            Objects.Remove(go);
        }

        internal static void DestroyComponent(Component c)
        {
            // This stub sends only OnDestroy. Unity sends OnDisable first when the destroyed
            // behaviour is active and enabled.
            if (c is MonoBehaviour mb) { mb.StopAllCoroutines(); if (Awoken.Contains(c)) Message(c, "OnDestroy"); }
            c.destroyed = true;
            c.gameObject.components.Remove(c);
        }


        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original is Component comp) return ((GameObject)Clone(comp.gameObject, position, rotation)).GetComponent(comp.GetType());
            var src = (GameObject)original;
            var copy = CloneTree(src, null);
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            if (copy.activeInHierarchy) foreach (var c in Tree(copy).ToList()) if (c.gameObject.activeInHierarchy) Wake(c);
            return copy;
        }

        static GameObject CloneTree(GameObject src, Transform parent)
        {
            var copy = new GameObject(parent == null ? src.name + "(Clone)" : src.name) { tag = src.tag, layer = src.layer };
            copy.active = src.active;
            var t = copy.transform;
            t.localPosition = src.transform.localPosition; t.localRotation = src.transform.localRotation; t.localScale = src.transform.localScale;
            if (parent != null) t.SetParent(parent, false);
            foreach (var c in src.components.Skip(1))
            {
                var n = (Component)Activator.CreateInstance(c.GetType());
                // Here every instance field below Component is copied as it stands, private or
                // not, and references still point at the originals. Unity's Instantiate copies
                // only serialized fields and points references inside the copied hierarchy at the
                // copies.
                for (var type = c.GetType(); type != typeof(Component); type = type.BaseType)
                    foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.Name != "<gameObject>k__BackingField") f.SetValue(n, f.GetValue(c));
                n.gameObject = copy;
                n.destroyed = false;
                copy.components.Add(n);
            }
            foreach (var child in src.transform.children) CloneTree(child.gameObject, t);
            return copy;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            owner.coroutines.Add(co);
            Advance(co);
            return co;
        }

        static bool Ready(Coroutine co)
        {
            switch (co.waitingOn)
            {
                case null: return true;
                case WaitForSeconds w: return Time.time >= w.until;
                case Coroutine other: return other.done;
                case AsyncOperation op: return op.isDone;
                case WWW www: return www.isDone;
                // Here any other yield, such as WaitForEndOfFrame, only waits for the next frame.
                // Unity resumes WaitForEndOfFrame at the end of the same frame.
                default: return true;
            }
        }

        static void Advance(Coroutine co)
        {
            var previous = Current;
            Current = co.owner;
            try { Run(co); } finally { Current = previous; }
        }

        static void Run(Coroutine co)
        {
            co.waitingOn = null;
            while (!co.done && co.stack.Count > 0)
            {
                var top = co.stack.Peek();
                if (!top.MoveNext()) { co.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator inner) { co.stack.Push(inner); continue; }
                if (y is WaitForSeconds w) w.until = Time.time + w.seconds;
                co.waitingOn = y;
                co.resumeFrame = Frame + 1;
                return;
            }
            co.done = true;
            co.owner.coroutines.Remove(co);
        }

        internal static void Step(float dt)
        {
            InFrame = true;
            try
            {
                WakeAll();
                foreach (var c in Behaviours().ToList())
                    if (!Started.Contains(c) && c.isActiveAndEnabled && Started.Add(c)) Message(c, "Start");
                Frame++;
                Time.deltaTime = dt * Time.timeScale;
                Time.time += Time.deltaTime;
                // Here FixedUpdate runs once per frame with that frame's scaled deltaTime, and not
                // at all when that is zero. Unity runs it on a fixed timestep, zero or more times
                // per frame.
                if (Time.deltaTime > 0f)
                {
                    foreach (var c in Behaviours().ToList()) if (Started.Contains(c) && c.isActiveAndEnabled) Message(c, "FixedUpdate");
                    Physics.Step(Time.deltaTime);
                }
                foreach (var c in Behaviours().ToList()) if (Started.Contains(c) && c.isActiveAndEnabled) Message(c, "Update");
                foreach (var mb in Behaviours().ToList())
                {
                    foreach (var co in mb.coroutines.ToList())
                        if (!co.done && co.resumeFrame <= Frame && Ready(co) && mb.gameObject.activeInHierarchy) Advance(co);
                }
                foreach (var c in Behaviours().ToList()) if (Started.Contains(c) && c.isActiveAndEnabled) Message(c, "LateUpdate");
                Input.EndFrame();
                if (PendingAsync != null && PendingAsync.frame < Frame) { var op = PendingAsync; PendingAsync = null; LoadScene(op.level); op.isDone = true; op.progress = 1f; }
                if (PendingLevel != null) { var level = PendingLevel; PendingLevel = null; LoadScene(level); }
            }
            finally { InFrame = false; }
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            foreach (var go in Objects.ToList())
                if (go.activeInHierarchy)
                    foreach (var c in go.components.ToList())
                        if (c is MonoBehaviour mb && !mb.destroyed) yield return mb;
        }

        internal static void LoadScene(string level)
        {
            foreach (var go in Objects.Where(o => o.transform.parent == null && !o.keep).ToList()) DestroyObject(go);
            Application.loadedLevelName = level;
            if (!SceneBuilders.TryGetValue(level, out var build)) return;
            Building = true;
            try { build(); } finally { Building = false; }
            WakeAll();
        }
    }
}
