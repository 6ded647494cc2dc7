// Stand-in of the Unity engine (headless): the base object, destroy and instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        private static int nextId;
        internal int instanceId = NewId();
        internal static int NewId() { return ++nextId; }
        internal bool destroyed;
        private string m_Name;

        public string name
        {
            get { return GetName(); }
            set { SetName(value); }
        }

        internal virtual string GetName() { return m_Name ?? ""; }
        internal virtual void SetName(string value) { m_Name = value; }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other)
        {
            Object o = other as Object;
            if (other != null && o == null) return false;
            return this == o;
        }

        public override int GetHashCode() { return instanceId; }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            if (!obj) return;
            Engine.QueueDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (!obj) return;
            Engine.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (!go) return;
            go.transform.root.gameObject.dontDestroyOnLoad = true;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original, null, true); }

        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent, false); }

        private static Object Instantiate(Object original, Transform parent, bool worldPositionStays)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                // MemberwiseClone is shallow, so lists, arrays and other reference fields of the
                // copy are shared with the original, whereas Unity's Instantiate copies the
                // serialized data into new containers.
                Object copy = (Object)original.MemberwiseClone();
                Cloner.ResetIdentity(copy);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject clone = Cloner.CloneTree(srcGo, map);
            clone.name = srcGo.name + "(Clone)";
            Transform ct = clone.transform, st = srcGo.transform;
            if (parent != null)
            {
                ct.SetParent(parent, worldPositionStays);
            }
            else
            {
                ct.position = st.position;
                ct.rotation = st.rotation;
            }
            clone.EnterScene(parent == null || parent.gameObject.inScene);
            return map[original];
        }
    }

    // Copies a hierarchy the way Unity's Instantiate does: the serialized state of every component,
    // with references into the copied hierarchy pointing at the copies.
    internal static class Cloner
    {
        internal static void ResetIdentity(Object o)
        {
            o.instanceId = Object.NewId();
        }

        internal static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var pairs = new List<KeyValuePair<Component, Component>>();
            GameObject root = Build(src, null, map, pairs);
            foreach (var pair in pairs)
            {
                if (pair.Key is Behaviour b) ((Behaviour)pair.Value).m_Enabled = b.m_Enabled;
                CopyFields(pair.Key, pair.Value, map);
            }
            return root;
        }

        private static GameObject Build(GameObject src, GameObject parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject go = new GameObject(src.name, false);
            go.tag = src.tag;
            go.m_ActiveSelf = src.m_ActiveSelf;
            go.isPlaceholder = src.isPlaceholder;
            map[src] = go;
            map[src.transform] = go.transform;
            pairs.Add(new KeyValuePair<Component, Component>(src.transform, go.transform));
            for (int i = 1; i < src.components.Count; i++)
            {
                Component c = src.components[i];
                Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.m_GameObject = go;
                go.components.Add(nc);
                map[c] = nc;
                pairs.Add(new KeyValuePair<Component, Component>(c, nc));
            }
            if (parent != null) parent.transform.AttachChild(go.transform);
            foreach (Transform child in src.transform.children)
            {
                Build(child.gameObject, go, map, pairs);
            }
            return go;
        }

        private static readonly Assembly engineAssembly = typeof(Object).Assembly;

        private static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
            {
                bool engine = t.Assembly == engineAssembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (Serialization.NotSerialized(f)) continue;
                    if (!engine && !Serialization.IsSerializedField(f)) continue;
                    f.SetValue(dst, CopyValue(f.GetValue(src), map, 0));
                }
            }
        }

        private static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out Object r) ? r : o;
            // Each UnityEvent becomes a new empty instance, so persistent listeners set on the
            // original do not reach the clone, unlike Unity, which copies them with the rest of
            // the serialized data.
            if (v is Events.UnityEventBase) return Activator.CreateInstance(v.GetType(), true);
            Type t = v.GetType();
            if (t.IsValueType || v is string) return v;
            if (v is Array arr)
            {
                Array na = Array.CreateInstance(t.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) na.SetValue(CopyValue(arr.GetValue(i), map, depth), i);
                return na;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)v) list.Add(CopyValue(item, map, depth));
                return list;
            }
            if (t.Assembly != engineAssembly && t.IsDefined(typeof(SerializableAttribute), false) && depth < 10)
            {
                object copy = RuntimeHelpers.GetUninitializedObject(t);
                for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
                {
                    foreach (FieldInfo f in bt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        f.SetValue(copy, Serialization.IsSerializedField(f) ? CopyValue(f.GetValue(v), map, depth + 1) : f.GetValue(v));
                    }
                }
                return copy;
            }
            return v;
        }
    }
}
