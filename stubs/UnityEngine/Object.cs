// Stand-in for Unity's UnityEngine.Object (outside code, not rebuilt): name, Destroy deferred to the frame's end,
// Instantiate as a deep copy of a GameObject hierarchy with references into it remapped, DontDestroyOnLoad,
// and destroyed objects comparing equal to null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get => objectName; set => objectName = value; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name + " (" + GetType().FullName + ")";

        /// <summary>Destroys obj at the end of the frame, or t seconds (scaled) from now.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (!(obj is null)) Host.destroyQueue.Add((obj, Host.time + t));
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (!(go is null)) go.transform.root.gameObject.keep = true;
        }

        public static Object Instantiate(Object original) => Clone(original, false, default, default);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Clone(original, true, position, rotation);

        static Object Clone(Object original, bool placed, Vector3 position, Quaternion rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var src = original as GameObject ?? (original as Component)?.gameObject;
            if (src is null) { var o = (Object)original.MemberwiseClone(); o.name = original.name + "(Clone)"; return o; }
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component from, Component to)>();
            var root = CopyTree(src, null, map, pairs);
            foreach (var (from, to) in pairs) CopyFields(from, to, map);
            root.name = src.name + "(Clone)";
            if (placed) { root.transform.localPosition = position; root.transform.localRotation = rotation; }
            else { root.transform.localPosition = src.transform.position; root.transform.localRotation = src.transform.rotation; }
            Host.Wake(root);
            return map[original];
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var go = new GameObject(src.name) { tag = src.tag, layer = src.layer };
            go.self = src.self;
            Transform st = src.transform, t = go.transform;
            map[src] = go; map[st] = t;
            t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
            if (!(parent is null)) { t.p = parent; parent.kids.Add(t); }
            foreach (var c in src.comps.ToArray())
            {
                if (c is Transform) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                if (c is Behaviour b) ((Behaviour)n).on = b.on;
                Host.Attach(go, n);
                map[c] = n; pairs.Add((c, n));
            }
            foreach (var k in st.kids.ToArray()) CopyTree(k.gameObject, t, map, pairs);
            return go;
        }

        // Stand-ins (this assembly) get every field copied; game scripts only what Unity serializes.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            bool all = from.GetType().Assembly == typeof(Object).Assembly;
            for (var ty = from.GetType(); ty != typeof(MonoBehaviour) && ty != typeof(Behaviour) && ty != typeof(Component); ty = ty.BaseType)
                foreach (var f in ty.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var ft = f.FieldType;
                    // Private fields marked [SerializeField] are not copied here, while Unity
                    // copies them on Instantiate.
                    if (!all && (!f.IsPublic || f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly || typeof(Delegate).IsAssignableFrom(ft) ||
                        !(ft.IsValueType || ft == typeof(string) || typeof(Object).IsAssignableFrom(ft) || ft.IsArray || IsList(ft) || ft.IsDefined(typeof(SerializableAttribute)))))
                        continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
        }

        static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case Array a:
                    var na = (Array)a.Clone();
                    if (!a.GetType().GetElementType().IsValueType)
                        for (int i = 0; i < a.Length; i++) na.SetValue(Remap(a.GetValue(i), map), i);
                    return na;
                case IList l when IsList(v.GetType()):
                    var nl = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var e in l) nl.Add(Remap(e, map));
                    return nl;
                // A [Serializable] class held in a field, array or list is shared with the
                // original here. Unity instead gives the clone its own copy of each serialized
                // value that is not a Unity object.
                default: return v;
            }
        }
    }
}
