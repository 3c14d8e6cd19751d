// Stand-in for UnityEngine.GameObject (Unity is not available here): components, activation, tags, scene membership.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> comps = new List<Component>();
        [NonSerialized] internal Transform tr;
        [NonSerialized] internal bool active = true;
        [NonSerialized] internal bool isAsset;
        [NonSerialized] internal SceneData sceneData; // meaningful for roots only

        public GameObject() : this("New Game Object") { }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            isAsset = Engine.prefabDepth > 0;
            tr = components != null && Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            tr.go = this;
            comps.Add(tr);
            Engine.AddRoot(this, null);
            if (components != null) foreach (var t in components) AddComponent(t);
        }

        public Transform transform => tr;
        public GameObject gameObject => this;
        /// <summary>
        /// Any string is taken as a tag here; Unity gives an error for a tag that is not defined in
        /// the project.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (tr.par == null || tr.par.go.activeInHierarchy);
        public Scene scene => new Scene(Engine.SceneDataOf(this));

        public void SetActive(bool value)
        {
            // A destroyed object is silently left alone here, while Unity throws
            // MissingReferenceException when a destroyed GameObject is used.
            if (active == value || destroyed) return;
            bool was = activeInHierarchy;
            active = value;
            Engine.ActiveChanged(this, was);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == typeof(RectTransform) && !(tr is RectTransform)) ReplaceTransform();
                return tr;
            }
            // DisallowMultipleComponent is not checked here, so a second such component is added;
            // Unity refuses it with an error.
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var r in rc.types) if (r != null && GetComponent(r) == null) AddComponent(r);
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            comps.Add(c);
            Engine.Register(c);
            if (Engine.Live(this) && activeInHierarchy) Engine.ActivateComponent(c);
            return c;
        }

        // The plain Transform gives way to a RectTransform that takes its place in the hierarchy.
        void ReplaceTransform()
        {
            var old = tr;
            var rt = new RectTransform { go = this, par = old.par, lr = old.lr, ls = old.ls };
            rt.kids.AddRange(old.kids);
            foreach (var k in rt.kids) k.par = rt;
            if (old.par != null) old.par.kids[old.par.kids.IndexOf(old)] = rt;
            tr = rt;
            comps[0] = rt;
            old.destroyed = true;
            rt.localPosition = old.lp;
        }

        public T GetComponent<T>()
        {
            foreach (var c in comps) if (c is T t) return t;
            return default;
        }

        public Component GetComponent(Type type)
        {
            foreach (var c in comps) if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            var l = new List<T>();
            foreach (var c in comps) if (c is T t) l.Add(t);
            return l.ToArray();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            var l = GetComponentsInChildren<T>(includeInactive);
            return l.Length > 0 ? l[0] : default;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var l = new List<T>();
            Collect(this, includeInactive, l);
            return l.ToArray();
        }

        static void Collect<T>(GameObject g, bool includeInactive, List<T> l)
        {
            if (!includeInactive && !g.activeInHierarchy) return;
            foreach (var c in g.comps) if (c is T t) l.Add(t);
            foreach (var k in g.tr.kids) Collect(k.go, includeInactive, l);
        }

        public T GetComponentInParent<T>(bool includeInactive = false)
        {
            for (var t = tr; t != null; t = t.par)
            {
                if (!includeInactive && !t.go.activeInHierarchy) continue;
                foreach (var c in t.go.comps) if (c is T r) return r;
            }
            return default;
        }

        public static GameObject Find(string name)
        {
            foreach (var g in Engine.AllObjects())
            {
                if (!g.activeInHierarchy) continue;
                if (!name.Contains('/')) { if (g.name == name) return g; continue; }
                var parts = name.TrimStart('/').Split('/', 2);
                if (g.tr.par == null && g.name == parts[0])
                {
                    var t = g.tr.Find(parts[1]);
                    if (t != null && t.go.activeInHierarchy) return t.go;
                }
            }
            return null;
        }

        /// <summary>
        /// A tag that is not defined finds nothing here and gives null, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (var g in Engine.AllObjects()) if (g.activeInHierarchy && g.tag == tag) return g;
            return null;
        }
    }
}
