// Stands in for the Unity player loop. Engine is not Unity's API: the host program and the tests drive it (Step, Run,
// Reset, Call). It sends the lifecycle messages and runs coroutines, Invoke, animation events, tweens, 2D triggers,
// deferred Destroy, Instantiate's copying and LoadLevel.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public static class Engine
    {
        public static float frameTime = 0.1f;
        public static Action<int> sceneBuilder;
        public static HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> keysBefore = new HashSet<KeyCode>();
        public static List<Exception> errors = new List<Exception>();
        public static IEnumerable<GameObject> roots => objs.Where(g => g.tr.par is null).ToList();
        public static IEnumerable<KeyValuePair<string, object>> prefs => PlayerPrefs.d.OrderBy(p => p.Key, StringComparer.Ordinal).ToList();

        internal static List<GameObject> objs = new List<GameObject>();
        internal static List<Component> comps = new List<Component>();
        internal static List<Object> doomed = new List<Object>();
        internal static List<Coroutine> cos = new List<Coroutine>();
        internal static List<(MonoBehaviour owner, MethodInfo m, double due)> invokes = new List<(MonoBehaviour, MethodInfo, double)>();
        internal static long frame;
        internal static double clock;
        internal static int? level;
        // While a scene loads, as in Unity, every object is built with its values before any Awake or OnEnable.
        static bool loading;
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static Dictionary<(Type, string, Type), MethodInfo> methods = new Dictionary<(Type, string, Type), MethodInfo>();
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        const double Eps = 1e-4;

        public static void Run(float seconds) { for (int i = Math.Max(1, (int)Math.Round(seconds / frameTime)); i > 0; i--) Step(frameTime); }

        public static void Step(float dt)
        {
            frame++;
            Time.deltaTime = dt * Time.timeScale; clock += Time.deltaTime; Time.time = (float)clock;
            foreach (var b in Scripts()) if (!b.started && b.awake && b.isActiveAndEnabled) { b.started = true; Msg(b, "Start"); }
            foreach (var b in Scripts()) if (b.started && b.isActiveAndEnabled) Msg(b, "Update");
            foreach (var i in invokes.Where(i => clock >= i.due - Eps).OrderBy(i => i.due).ToList())
                if (invokes.Remove(i)) Call(() => i.m.Invoke(i.owner, BindingFlags.DoNotWrapExceptions, null, null, null));
            foreach (var c in cos.ToArray()) if (!c.done && c.frame < frame && clock >= c.wake - Eps) Advance(c);
            cos.RemoveAll(c => c.done);
            foreach (var a in comps.OfType<Animation>().ToArray()) a.Tick();
            LeanTween.Tick(Time.deltaTime);
            // Trigger enter and exit messages go out here, after Update, Invoke, coroutines and
            // tweens. Unity runs its 2D physics step, and sends OnTriggerEnter2D and
            // OnTriggerExit2D, before Update in the same frame.
            Physics();
            keysBefore = new HashSet<KeyCode>(keysHeld);
            while (doomed.Count > 0) { var o = doomed[0]; doomed.RemoveAt(0); Kill(o); }
            if (level is int n)
            {
                level = null;
                foreach (var g in roots) if (!g.keep) Kill(g);
                loading = true;
                try { sceneBuilder?.Invoke(n); } finally { loading = false; }
                foreach (var g in roots) Sync(g);
            }
        }

        public static void Reset()
        {
            foreach (var g in objs) g.dead = true;
            foreach (var c in comps) c.dead = true;
            objs.Clear(); comps.Clear(); doomed.Clear(); cos.Clear(); invokes.Clear(); touching.Clear();
            keysHeld.Clear(); keysBefore.Clear(); errors.Clear(); level = null; LeanTween.Clear();
            Time.timeScale = 1; Time.time = Time.deltaTime = 0; clock = 0;
        }

        public static void Call(Action action)
        {
            try { action(); }
            catch (Exception e) { Console.WriteLine("Exception: " + e); errors.Add(e); }
        }

        static MonoBehaviour[] Scripts() => comps.OfType<MonoBehaviour>().ToArray();

        internal static MethodInfo Method(Type t, string n, Type arg = null)
        {
            if (methods.TryGetValue((t, n, arg), out var m)) return m;
            for (var b = t; m == null && b != null; b = b.BaseType) m = b.GetMethod(n, All, null, arg == null ? Type.EmptyTypes : new[] { arg }, null);
            return methods[(t, n, arg)] = m;
        }

        // Sends a message (a method of any visibility) to one component; other is the collider of a trigger message.
        internal static bool Msg(Component t, string n, Collider2D other = null)
        {
            var m = Method(t.GetType(), n, other is null ? null : typeof(Collider2D));
            if (m != null) Call(() => m.Invoke(t, BindingFlags.DoNotWrapExceptions, null, other is null ? null : new object[] { other }, null));
            return m != null;
        }

        // Brings a component's Awake/OnEnable/OnDisable in line with its object's and its own state.
        internal static void SyncComp(Component c)
        {
            if (c.dead || loading) return;
            if (!c.awake && c.go.activeInHierarchy) { c.awake = true; Msg(c, "Awake"); }
            bool want = c is Behaviour b && b.en && c.go.activeInHierarchy && !c.dead;
            if (want != c.on) { c.on = want; Msg(c, want ? "OnEnable" : "OnDisable"); }
        }

        internal static void Sync(GameObject g)
        {
            foreach (var c in g.comps.ToArray()) SyncComp(c);
            if (!g.activeInHierarchy)
            {
                foreach (var k in cos) if (ReferenceEquals(k.owner.go, g)) k.done = true;
                foreach (var a in g.comps.OfType<Animation>()) a.Stop();
            }
            foreach (var k in g.tr.kids.ToArray()) Sync(k.go);
        }

        internal static Component AddComp(GameObject g, Type t, bool live)
        {
            var c = (Component)Activator.CreateInstance(t, true);
            c.go = g; g.comps.Add(c); comps.Add(c);
            // As Unity's serializer does, a new script's serialized strings, arrays, lists and events start empty, not null.
            if (t.Assembly != typeof(Engine).Assembly)
                foreach (var f in Fields(t)) if (f.GetValue(c) == null) f.SetValue(c, Blank(f.FieldType));
            if (live) SyncComp(c);
            return c;
        }

        static object Blank(Type t) =>
            t == typeof(string) ? "" : t.IsArray ? Array.CreateInstance(t.GetElementType(), 0) :
            t.IsGenericType ? (t.GetGenericTypeDefinition() == typeof(List<>) ? Activator.CreateInstance(t) : null) :
            t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly && !typeof(Object).IsAssignableFrom(t)
                && t.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(t) : null;

        // The fields a copy carries: a script's serialized fields, an engine component's whole state.
        static IEnumerable<FieldInfo> Fields(Type t)
        {
            bool script = t.Assembly != typeof(Engine).Assembly;
            for (var b = t; b != typeof(MonoBehaviour) && b != typeof(Behaviour) && b != typeof(Component); b = b.BaseType)
                foreach (var f in b.GetFields(All))
                    if (!f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly && (!script || f.IsPublic || f.IsDefined(typeof(SerializeField), false))) yield return f;
        }

        internal static T Clone<T>(T original, Vector3? pos) where T : Object
        {
            var src = original is Component oc ? oc.go : original as GameObject;
            if (src == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<Object, Object>();
            var root = Copy(src, map, null);
            foreach (var (s, d) in map)
                if (s is Component sc)
                {
                    // A field holding a [Serializable] class that is not an Object comes back from
                    // Map unchanged, and so do such elements inside arrays and lists. The clone
                    // therefore shares those instances with the original, whereas Unity's
                    // Instantiate gives the clone its own copies.
                    foreach (var f in Fields(sc.GetType())) f.SetValue(d, Map(f.GetValue(sc), map));
                    if (sc is Behaviour b) ((Behaviour)d).en = b.en;
                }
            root.name = src.name + "(Clone)";
            // Only the position is placed; the clone always starts without any rotation being
            // applied.
            root.tr.localPosition = pos ?? src.tr.position;
            Sync(root);
            return (T)map[original];
        }

        static GameObject Copy(GameObject s, Dictionary<Object, Object> map, Transform under)
        {
            var g = new GameObject(s.name) { tag = s.tag, active = s.active };
            map[s] = g; map[s.tr] = g.tr;
            if (!(under is null)) { g.tr.par = under; under.kids.Add(g.tr); }
            foreach (var c in s.comps) if (!(c is Transform)) map[c] = AddComp(g, c.GetType(), false);
            foreach (var k in s.tr.kids) Copy(k.go, map, g.tr);
            return g;
        }

        // Points references into the copied hierarchy at the copies, also inside arrays and lists.
        static object Map(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case Object o: return map.TryGetValue(o, out var c) ? c : o;
                case UnityEvent e: return e.Copy();
                case Array a:
                    var n = (Array)a.Clone();
                    for (int i = 0; i < n.Length; i++) n.SetValue(Map(n.GetValue(i), map), i);
                    return n;
                case IList l when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    var r = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var x in l) r.Add(Map(x, map));
                    return r;
                default: return v;
            }
        }

        static void Kill(Object o)
        {
            if (o.dead) return;
            if (o is GameObject g)
            {
                // Those touching its colliders hear it leave while its components are still there.
                foreach (var p in touching.Where(p => ReferenceEquals(p.Item1.go, g) || ReferenceEquals(p.Item2.go, g)).ToList())
                {
                    touching.Remove(p);
                    Tell(p, "OnTriggerExit2D");
                }
                foreach (var c in g.comps.ToArray()) Kill(c);
                foreach (var k in g.tr.kids.ToArray()) Kill(k.go);
                g.tr.par?.kids.Remove(g.tr);
                objs.Remove(g);
            }
            else if (o is Component c)
            {
                if (c.on) { c.on = false; Msg(c, "OnDisable"); }
                if (c.awake) Msg(c, "OnDestroy");
                foreach (var k in cos) if (ReferenceEquals(k.owner, c)) k.done = true;
                invokes.RemoveAll(i => ReferenceEquals(i.owner, c));
                (c as Animation)?.Stop();
                comps.Remove(c); c.go.comps.Remove(c);
            }
            o.dead = true;
        }

        internal static Coroutine StartCo(MonoBehaviour o, IEnumerator it, string name)
        {
            if (!o.go.activeInHierarchy) { Console.WriteLine("Coroutine couldn't be started because the game object is inactive"); return null; }
            var c = new Coroutine { owner = o, it = it, name = name };
            cos.Add(c); Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            bool more = false;
            c.frame = frame;
            Call(() => more = c.it.MoveNext());
            if (!more) c.done = true;
            else c.wake = c.it.Current is WaitForSeconds w ? clock + w.t : 0;
        }

        internal static void AddInvoke(MonoBehaviour o, string n, float t)
        {
            var m = Method(o.GetType(), n);
            if (m == null) Console.WriteLine("Trying to Invoke method: " + o.GetType().Name + "." + n + " couldn't be called.");
            else invokes.Add((o, m, clock + t));
        }

        static void Physics()
        {
            var live = comps.OfType<Collider2D>().Where(c => c.isActiveAndEnabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                    if (!ReferenceEquals(live[i].go, live[j].go) && live[i].Touches(live[j])) now.Add((live[i], live[j]));
            var was = touching;
            touching = now;
            foreach (var p in was) if (!now.Contains(p)) Tell(p, "OnTriggerExit2D");
            foreach (var p in now) if (!was.Contains(p)) Tell(p, "OnTriggerEnter2D");
        }

        static void Tell((Collider2D a, Collider2D b) p, string n)
        {
            foreach (var (x, y) in new[] { (p.a, p.b), (p.b, p.a) })
                if (x.go.activeInHierarchy) foreach (var s in x.go.comps.OfType<MonoBehaviour>().ToArray()) Msg(s, n, y);
        }
    }
}
