// Stand-in for the Unity engine's player loop and scene manager. Used only by example/ and the
// tests: it registers scenes by name in build order, loads them, and runs frames that call the
// scripts' lifecycle and message methods by name, as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace EngineHost
{
    public static class Host
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public double due = -1;
        }

        class Pending
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
        }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Pending> invokes = new List<Pending>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static string pendingScene;
        static bool building;
        static int frameCount;
        static double time;

        public static string ActiveScene { get; private set; }

        /// <summary>Adds a scene; the order of the calls is the build order.</summary>
        public static void Register(string name, Action build) => scenes.Add((name, build));

        /// <summary>Loads a scene at once, as a load asked for during a frame is done at its end.</summary>
        public static void Load(string name)
        {
            // Scene objects get Awake and OnEnable only on the next Frame, whereas Unity runs them
            // while the scene loads.
            RequestLoad(name);
            FinishLoad();
        }

        /// <summary>The first object of that name that is not destroyed, active or not.</summary>
        public static GameObject Find(string name) => objects.FirstOrDefault(g => g.name == name);

        /// <summary>Keeps an object out of the scene, as a prefab asset; Instantiate makes live copies.</summary>
        public static void MakePrefab(GameObject prefab) => prefab.asset = true;

        public static void Frames(int count, float seconds = 1f / 60)
        {
            for (int i = 0; i < count; i++) Frame(seconds);
        }

        public static void Frame(float seconds = 1f / 60)
        {
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.unscaledDeltaTime = seconds;
            bool woke = true;
            while (woke)
            {
                woke = false;
                foreach (var c in Live())
                    if (!c.awoken && c.gameObject.activeInHierarchy)
                    {
                        Enable(c);
                        woke = true;
                    }
            }
            Flush();
            foreach (var b in Live().OfType<Behaviour>())
                if (b.isEnabled && b.awoken && !b.started && !b.gone && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            foreach (var b in Live().OfType<Behaviour>())
                if (b.isEnabled && b.started && !b.gone && b.gameObject.activeInHierarchy)
                    Call(b, "Update");
            time += Time.deltaTime;
            foreach (var p in invokes.ToArray())
                if (time >= p.due)
                {
                    invokes.Remove(p);
                    if (!p.owner.gone) Call(p.owner, p.method);
                }
            foreach (var r in routines.ToArray())
                if (routines.Contains(r) && (r.due < 0 ? frameCount > r.frame : time >= r.due))
                {
                    routines.Remove(r);
                    Step(r);
                }
            Flush();
            if (pendingScene != null) FinishLoad();
        }

        static List<Component> Live() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToList();

        internal static void Register(GameObject g) => objects.Add(g);

        internal static void RequestLoad(string name) => pendingScene = name;

        internal static void RequestLoad(int index) => pendingScene = scenes[index].name;

        internal static int ActiveIndex => scenes.FindIndex(s => s.name == ActiveScene);

        static void FinishLoad()
        {
            var scene = scenes.First(s => s.name == pendingScene);
            pendingScene = null;
            foreach (var g in objects.ToArray())
                if (!g.kept && g.transform.parent == null) Kill(g);
            doomed.Clear();
            ActiveScene = scene.name;
            building = true;
            try { scene.build(); }
            finally { building = false; }
        }

        // ---- lifecycle ----

        static void Enable(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                Call(c, "Awake");
            }
            if (c is Behaviour b && b.isEnabled && !b.live && !b.gone && b.gameObject.activeInHierarchy)
            {
                b.live = true;
                Call(b, "OnEnable");
            }
        }

        /// <summary>Turning an object off also stops its coroutines; disabling a component does not.</summary>
        static void Disable(Component c)
        {
            if (c is Behaviour b) TurnOff(b);
            routines.RemoveAll(r => r.owner == c);
        }

        static void TurnOff(Behaviour b)
        {
            if (!b.live) return;
            b.live = false;
            Call(b, "OnDisable");
        }

        static void Walk(GameObject g, Action<Component> act)
        {
            foreach (var c in g.components.ToArray()) act(c);
            foreach (var child in g.transform.children.ToArray())
                if (child.gameObject.activeSelf) Walk(child.gameObject, act);
        }

        internal static void ActiveChanged(GameObject g, bool wasActive)
        {
            if (building) return;
            if (!wasActive && g.activeInHierarchy) Walk(g, Enable);
            else if (wasActive && !g.activeInHierarchy) Walk(g, Disable);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (building || b.gone || !b.gameObject.activeInHierarchy) return;
            if (b.isEnabled) Enable(b);
            else TurnOff(b);
        }

        /// <summary>Finds a method by name on the class or its nearest base class that declares one.</summary>
        internal static void Call(Component c, string name, object arg = null)
        {
            var type = c.GetType();
            if (!methods.TryGetValue((type, name), out var m))
            {
                for (var t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .FirstOrDefault(x => x.Name == name);
                methods[(type, name)] = m;
            }
            if (m == null) return;
            var args = m.GetParameters().Length == 0 ? null : new[] { arg };
            m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay) =>
            invokes.Add(new Pending { owner = owner, method = method, due = time + delay });

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) =>
            Step(new Routine { owner = owner, body = body });

        internal static void StopCoroutine(IEnumerator body) => routines.RemoveAll(r => r.body == body);

        static void Step(Routine r)
        {
            if (r.owner.gone || !r.body.MoveNext()) return;
            r.frame = frameCount;
            // Only WaitForSeconds delays by time; any other yielded value, a nested IEnumerator
            // included, resumes on the next frame, whereas Unity first runs a nested enumerator to
            // its end.
            r.due = r.body.Current is WaitForSeconds wait ? time + wait.seconds : -1;
            routines.Add(r);
        }

        // ---- objects ----

        internal static void Destroy(Object obj)
        {
            if (!doomed.Contains(obj)) doomed.Add(obj);
        }

        static void Flush()
        {
            while (doomed.Count > 0)
            {
                var next = doomed[0];
                doomed.RemoveAt(0);
                Kill(next);
            }
        }

        static void Kill(Object obj)
        {
            if (obj.gone) return;
            if (obj is GameObject g)
            {
                if (g.activeInHierarchy) Walk(g, Disable);
                g.transform.parent?.children.Remove(g.transform);
                Bury(g);
            }
            else if (obj is Component c)
            {
                Disable(c);
                c.gone = true;
                c.gameObject.components.Remove(c);
            }
            else obj.gone = true;
        }

        static void Bury(GameObject g)
        {
            g.gone = true;
            objects.Remove(g);
            foreach (var c in g.components) c.gone = true;
            foreach (var child in g.transform.children) Bury(child.gameObject);
        }

        internal static void Keep(Object obj)
        {
            var t = (obj as GameObject ?? ((Component)obj).gameObject).transform;
            while (t.parent != null) t = t.parent;
            t.gameObject.kept = true;
        }

        internal static T Find<T>() where T : Object
        {
            foreach (var g in objects)
                if (g.activeInHierarchy)
                    foreach (var c in g.components)
                        if (c is T found && !c.gone) return found;
            return null;
        }

        /// <summary>
        /// Any string is accepted and an unknown tag gives null, whereas Unity throws for a tag
        /// that is not defined.
        /// </summary>
        internal static GameObject FindWithTag(string tag) =>
            objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

        /// <summary>Copies the object with its children and components; references into the copied
        /// hierarchy are pointed at the copies.</summary>
        internal static GameObject Clone(GameObject original)
        {
            // The copy's Awake and OnEnable wait for the next Frame, while Unity's Instantiate
            // runs them on an active copy before it returns.
            var map = new Dictionary<Object, Object>();
            var copy = CopyTree(original, null, map);
            copy.name = original.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform))
                    CopyFields(from, (Component)pair.Value, map);
            return copy;
        }

        static GameObject CopyTree(GameObject g, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(g.name) { tag = g.tag, activeSelf = g.activeSelf };
            copy.transform.localPosition = g.transform.localPosition;
            copy.transform.localRotation = g.transform.localRotation;
            copy.transform.localScale = g.transform.localScale;
            copy.transform.SetParent(parent, false);
            map[g] = copy;
            map[g.transform] = copy.transform;
            foreach (var c in g.components)
                if (!(c is Transform))
                {
                    var n = (Component)Activator.CreateInstance(c.GetType(), true);
                    copy.Attach(n);
                    map[c] = n;
                }
            foreach (var child in g.transform.children) CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            // Every instance field is copied, private and unserialized ones too, whereas Unity's
            // Instantiate copies serialized fields only and leaves the rest at their defaults.
            for (var t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    f.SetValue(to, Remap(f.GetValue(from), map));
            if (from is Behaviour b) ((Behaviour)to).isEnabled = b.isEnabled;
        }

        /// <summary>
        /// A List or other collection keeps the same instance in the copy and its references are
        /// not remapped, whereas Unity gives the copy its own serialized lists, pointed at the
        /// copied objects.
        /// </summary>
        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out var m) ? m : o;
            if (value is Object[] array)
            {
                var copy = (Object[])array.Clone();
                for (int i = 0; i < copy.Length; i++) copy[i] = (Object)Remap(copy[i], map);
                return copy;
            }
            return value;
        }
    }
}
