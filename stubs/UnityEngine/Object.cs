// Stands in for the Unity engine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour, Transform,
// RectTransform and the coroutine handles. The work behind them (lifecycle, copying, destroying) is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool dead;
        public virtual string name { get; set; }
        public override string ToString() => name + " (" + GetType().Name + ")";
        static bool Gone(Object o) => o is null || o.dead;
        public static bool operator ==(Object a, Object b) => Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Gone(o);

        public static T Instantiate<T>(T original) where T : Object => Engine.Clone(original, null);
        /// <summary>
        /// The rotation argument is ignored here; Unity applies it to the clone.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Engine.Clone(original, position);
        public static void Destroy(Object obj) { if (!Gone(obj) && !Engine.doomed.Contains(obj)) Engine.doomed.Add(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            var g = target is Component c ? c.go : target as GameObject;
            if (g is null) return;
            if (!(g.tr.par is null)) Console.WriteLine("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
            g.keep = true;
        }
        public static T FindObjectOfType<T>() => FindObjectsOfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() => Engine.comps.Where(c => c.go.activeInHierarchy).OfType<T>().ToArray();
        public static Object FindObjectOfType(Type type) => Engine.comps.FirstOrDefault(c => type.IsInstanceOfType(c) && c.go.activeInHierarchy);
    }

    public sealed class GameObject : Object
    {
        internal List<Component> comps = new List<Component>();
        internal Transform tr;
        internal bool active = true, keep;
        /// <summary>
        /// Any string is accepted as a tag, whereas Unity throws when a tag that the project does
        /// not define is set.
        /// </summary>
        public string tag = "Untagged";
        /// <summary>
        /// Every object gets a RectTransform here, so GetComponent&lt;RectTransform&gt; finds one
        /// on any object. Unity gives a plain Transform to objects outside a UI hierarchy.
        /// </summary>
        public GameObject(string name = "New Game Object") { this.name = name; Engine.objs.Add(this); tr = (Transform)Engine.AddComp(this, typeof(RectTransform), false); }
        public Transform transform => tr;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !dead && (tr.par is null || tr.par.go.activeInHierarchy);
        public void SetActive(bool value) { if (active != value) { active = value; Engine.Sync(this); } }
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type componentType) => Engine.AddComp(this, componentType, true);
        public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => comps.OfType<T>().ToArray();
        public void SendMessage(string methodName)
        {
            bool any = false;
            foreach (var c in comps.OfType<MonoBehaviour>().ToArray()) any |= Engine.Msg(c, methodName);
            if (!any) Console.WriteLine("SendMessage " + methodName + " has no receiver");
        }
        public static GameObject Find(string name)
        {
            if (!name.Contains('/')) return Engine.objs.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
            var p = name.TrimStart('/').Split('/', 2);
            foreach (var r in Engine.roots)
                if (r.name == p[0] && (p.Length > 1 ? r.tr.Find(p[1]) : r.tr) is Transform t && t.go.activeInHierarchy) return t.go;
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        internal bool awake, on, started;
        public GameObject gameObject => go;
        public Transform transform => go.tr;
        public override string name { get => go.name; set => go.name = value; }
        public string tag { get => go.tag; set => go.tag = value; }
        public T GetComponent<T>() => go.GetComponent<T>();
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public void SendMessage(string methodName) => go.SendMessage(methodName);
    }

    public class Behaviour : Component
    {
        internal bool en = true;
        public bool enabled { get => en; set { if (en != value) { en = value; Engine.SyncComp(this); } } }
        public bool isActiveAndEnabled => en && go.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCo(this, routine, null);
        public Coroutine StartCoroutine(string methodName)
        {
            var m = Engine.Method(GetType(), methodName);
            if (m != null && typeof(IEnumerator).IsAssignableFrom(m.ReturnType)) return Engine.StartCo(this, (IEnumerator)m.Invoke(this, null), methodName);
            Console.WriteLine("Coroutine '" + methodName + "' couldn't be started!");
            return null;
        }
        public void StopCoroutine(Coroutine routine) { if (routine != null && ReferenceEquals(routine.owner, this)) routine.done = true; }
        public void StopCoroutine(string methodName) { foreach (var c in Engine.cos) if (ReferenceEquals(c.owner, this) && c.name == methodName) c.done = true; }
        public void StopAllCoroutines() { foreach (var c in Engine.cos) if (ReferenceEquals(c.owner, this)) c.done = true; }
        public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time);
        public void CancelInvoke() => Engine.invokes.RemoveAll(i => ReferenceEquals(i.owner, this));
        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => ReferenceEquals(i.owner, this) && i.m.Name == methodName);
        public static void print(object message) => Debug.Log(message);
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { internal float t; public WaitForSeconds(float seconds) { t = seconds; } }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner; internal IEnumerator it; internal string name;
        internal double wake; internal long frame; internal bool done;
    }

    public class Transform : Component
    {
        [NonSerialized] internal Transform par;
        [NonSerialized] internal List<Transform> kids = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 position
        {
            // Position only adds up the parents' local positions; Unity also applies each parent's
            // rotation and scale.
            get => par is null ? localPosition : par.position + localPosition;
            set => localPosition = par is null ? value : value - par.position;
        }
        public Transform parent { get => par; set => SetParent(value); }
        public int childCount => kids.Count;
        public Transform GetChild(int index) => kids[index];
        public Transform Find(string n)
        {
            var t = this;
            foreach (var s in n.Split('/')) if ((t = t.kids.FirstOrDefault(k => k.name == s)) is null) break;
            return t;
        }
        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            var w = position;
            par?.kids.Remove(this);
            par = p is null || p.dead ? null : p;
            par?.kids.Add(this);
            if (worldPositionStays) position = w;
            Engine.Sync(go);
        }
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// This is just localPosition's x and y, with no anchors or pivot involved. Unity measures
        /// it from the anchors to the pivot.
        /// </summary>
        public Vector2 anchoredPosition { get => localPosition; set => localPosition = new Vector3(value.x, value.y, localPosition.z); }
    }
}
