// Stand-in for UnityEngine.Object (Unity is not available here): destroyed objects equal null, Instantiate clones whole hierarchies, Destroy is deferred to the end of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        [NonSerialized] string objName = "";

        public string name { get => GetName(); set => SetName(value); }
        internal virtual string GetName() => objName;
        internal virtual void SetName(string v) => objName = v;

        static bool Dead(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Dead(o);
        public override bool Equals(object o) => o is Object ob ? this == ob : o == null && destroyed;
        public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);
        public override string ToString() => destroyed ? "null" : name + " (" + GetType().FullName + ")";

        // Instantiate with a parent keeps the original's local values.
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Cloner.Clone(original, parent);

        public static void Destroy(Object obj, float t = 0f) => Engine.ScheduleDestroy(obj, t);
        public static void DestroyImmediate(Object obj) => Engine.DestroyNow(obj);

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var g in Engine.AllObjects())
            {
                if (!g.activeInHierarchy) continue;
                if (g is T tg) return tg;
                foreach (var c in g.comps) if (c is T t) return t;
            }
            return null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var l = new List<T>();
            foreach (var g in Engine.AllObjects())
            {
                if (!g.activeInHierarchy) continue;
                if (g is T tg) l.Add(tg);
                foreach (var c in g.comps) if (c is T t) l.Add(t);
            }
            return l.ToArray();
        }
    }

    // Copies an object graph the way Unity's serialization does for Instantiate.
    internal static class Cloner
    {
        static readonly Assembly Stubs = typeof(Object).Assembly;
        static readonly Dictionary<Type, FieldInfo[]> FieldCache = new Dictionary<Type, FieldInfo[]>();

        internal static Object Clone(Object original, Transform parent)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null)
            {
                var copy = (Object)New(original.GetType());
                map[original] = copy;
                CopyFields(original, copy, map);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var pairs = new List<(Component, Component)>();
            GameObject root;
            Engine.suspend++;
            try
            {
                root = Build(src, map, pairs);
                foreach (var (a, b) in pairs) CopyFields(a, b, map);
                root.name = src.name + "(Clone)";
                if (parent != null) root.tr.SetParent(parent, false);
            }
            finally { Engine.suspend--; }
            if (Engine.suspend == 0) Engine.ActivateTree(root);
            return original is Component oc ? (Object)map[oc] : root;
        }

        static GameObject Build(GameObject o, Dictionary<object, object> map, List<(Component, Component)> pairs)
        {
            var g = o.tr is RectTransform ? new GameObject(o.name, typeof(RectTransform)) : new GameObject(o.name);
            g.active = o.active;
            g.tag = o.tag;
            map[o] = g;
            map[o.tr] = g.tr;
            pairs.Add((o.tr, g.tr));
            foreach (var c in o.comps)
            {
                if (c is Transform) continue;
                var n = (Component)New(c.GetType());
                n.go = g;
                g.comps.Add(n);
                Engine.Register(n);
                map[c] = n;
                pairs.Add((c, n));
            }
            foreach (var k in o.tr.kids) Build(k.go, map, pairs).tr.SetParent(g.tr, false);
            return g;
        }

        static object New(Type t) => t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
            ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);

        // Project types: public or [SerializeField] fields of serializable types. Stand-in types: every field not marked [NonSerialized].
        static FieldInfo[] Fields(Type type)
        {
            if (FieldCache.TryGetValue(type, out var fs)) return fs;
            var list = new List<FieldInfo>();
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
#pragma warning disable SYSLIB0050 // [NonSerialized] is how stand-ins mark fields Instantiate must not copy
                    if (f.IsNotSerialized) continue;
#pragma warning restore SYSLIB0050
                    if (t.Assembly != Stubs && (f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || !Serializable(f.FieldType))) continue;
                    list.Add(f);
                }
            return FieldCache[type] = list.ToArray();
        }

        static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

        static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && Serializable(t.GetElementType());
            // Any list or array element type that passes is accepted, so nested containers such as
            // List<List<int>>, List<int[]> or List<int>[] are copied here, while Unity's
            // serializer skips fields of those types.
            if (IsList(t)) return Serializable(t.GetGenericArguments()[0]);
            if (t.Assembly == Stubs) return true;
            return ProjectSerializable(t);
        }

        static bool ProjectSerializable(Type t) => t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && !t.IsGenericType
            && !typeof(Delegate).IsAssignableFrom(t) && !(t.Namespace ?? "").StartsWith("System");

        static void CopyFields(object src, object dst, Dictionary<object, object> map)
        {
            foreach (var f in Fields(src.GetType())) f.SetValue(dst, Copy(f.GetValue(src), map));
        }

        static object Copy(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            var t = v.GetType();
            // Structs are returned as whole values, so an array or list held inside a project
            // struct stays shared by the original and the clone, where Unity's serializer copies
            // it.
            if (t.IsValueType || v is string || v is Delegate || v is Type) return v;
            // Through map, a plain object referenced twice, or in a cycle, is copied once and
            // stays shared in the clone; Unity's serializer writes a [Serializable] class by value
            // at each field, so it gives separate copies.
            if (map.TryGetValue(v, out var done)) return done;
            if (v is Array a)
            {
                var na = Array.CreateInstance(t.GetElementType(), a.Length);
                map[v] = na;
                for (int i = 0; i < a.Length; i++) na.SetValue(Copy(a.GetValue(i), map), i);
                return na;
            }
            if (IsList(t))
            {
                var nl = (IList)Activator.CreateInstance(t);
                map[v] = nl;
                foreach (var e in (IList)v) nl.Add(Copy(e, map));
                return nl;
            }
            if (t.Assembly != Stubs && !ProjectSerializable(t)) return v;
            var n = New(t);
            map[v] = n;
            CopyFields(v, n, map);
            return n;
        }
    }
}
