// Stand-in for the engine's serialization rules: AddComponent and CreateInstance fill null
// serialized fields; Instantiate copies a hierarchy, its serialized fields and the references
// inside it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Serialization
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Assembly Engine = typeof(Object).Assembly;

        static bool IsListType(Type t) => t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>));
        static Type ElementType(Type t) => t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];

        static bool SerializableType(Type t, bool element = false)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsValueType) return t.Assembly == Engine;
            if (IsListType(t)) return !element && SerializableType(ElementType(t), true);
            return !t.IsAbstract && !t.IsGenericType && t.IsDefined(typeof(SerializableAttribute), false);
        }

        /// <summary>A field the engine saves: public or [SerializeField], not static, readonly or [NonSerialized].</summary>
        internal static bool IsSerialized(FieldInfo f) =>
            !f.IsStatic && !f.IsInitOnly && !f.IsLiteral && !f.IsDefined(typeof(NonSerializedAttribute), false) &&
            (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && SerializableType(f.FieldType);

        static IEnumerable<FieldInfo> CopiedFields(Type t)
        {
            for (; t != null && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Fields))
                    if (t.Assembly == Engine ? !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsStatic && !f.IsInitOnly : IsSerialized(f))
                        yield return f;
        }

        /// <summary>Gives null strings, lists, arrays and [Serializable] values an empty value, as loading does.</summary>
        internal static void Fill(object target, int depth = 0)
        {
            if (depth > 7) return;
            for (Type t = target.GetType(); t != null && t.Assembly != Engine; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Fields))
                {
                    if (!IsSerialized(f) || f.GetValue(target) != null) continue;
                    Type ft = f.FieldType;
                    if (ft == typeof(string)) f.SetValue(target, "");
                    else if (ft.IsArray) f.SetValue(target, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (IsListType(ft)) f.SetValue(target, Activator.CreateInstance(ft));
                    else if (!typeof(Object).IsAssignableFrom(ft) && ft.IsClass)
                    {
                        object v = Activator.CreateInstance(ft, true);
                        Fill(v, depth + 1);
                        f.SetValue(target, v);
                    }
                }
        }

        static object Copy(object v, Dictionary<object, object> map)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out object n) ? n : o;
                case string _: return v;
                case Delegate _: return null;
            }
            Type t = v.GetType();
            if (t.IsValueType) return v;
            if (t.IsArray)
            {
                var src = (Array)v;
                var dst = Array.CreateInstance(t.GetElementType(), src.Length);
                for (int i = 0; i < src.Length; i++) dst.SetValue(Copy(src.GetValue(i), map), i);
                return dst;
            }
            if (v is IList list && IsListType(t))
            {
                var dst = (IList)Activator.CreateInstance(t);
                foreach (object e in list) dst.Add(Copy(e, map));
                return dst;
            }
            object copy = Activator.CreateInstance(t, true);
            CopyFields(v, copy, map);
            return copy;
        }

        static void CopyFields(object src, object dst, Dictionary<object, object> map)
        {
            foreach (FieldInfo f in CopiedFields(src.GetType()))
                f.SetValue(dst, Copy(f.GetValue(src), map));
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map, List<(Component, Component)> pairs)
        {
            var dst = src.transform is RectTransform ? new GameObject(src.name, typeof(RectTransform)) : new GameObject(src.name);
            if (parent != null)
            {
                Runtime.RemoveRoot(dst);
                dst.transform.parentValue = parent;
                parent.children.Add(dst.transform);
            }
            dst.tag = src.tag;
            dst.activeSelfValue = src.activeSelfValue;
            dst.transform.localPosition = src.transform.localPosition;
            dst.transform.localAngle = src.transform.localAngle;
            dst.transform.localScale = src.transform.localScale;
            if (src.transform is RectTransform sr) ((RectTransform)dst.transform).sizeDelta = sr.sizeDelta;
            map[src] = dst;
            map[src.transform] = dst.transform;
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.gameObjectRef = dst;
                dst.components.Add(nc);
                map[c] = nc;
                pairs.Add((c, nc));
            }
            foreach (Transform child in src.transform.children)
                CloneTree(child.gameObject, dst.transform, map, pairs);
            return dst;
        }

        internal static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            if (original is ScriptableObject so)
            {
                var copy = (ScriptableObject)Activator.CreateInstance(so.GetType(), true);
                CopyFields(so, copy, new Dictionary<object, object>());
                return (T)(Object)copy;
            }
            GameObject srcGo = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<object, object>();
            var pairs = new List<(Component, Component)>();
            GameObject go = CloneTree(srcGo, null, map, pairs);
            go.name = srcGo.name + "(Clone)";
            foreach (var (src, dst) in pairs) CopyFields(src, dst, map);
            if (parent != null)
            {
                Vector3 pos = srcGo.transform.position;
                Runtime.RemoveRoot(go);
                go.transform.parentValue = parent;
                parent.children.Add(go.transform);
                // With worldPositionStays, only the world position is restored; rotation and scale
                // stay as the source's local values, whereas Unity also keeps the world rotation
                // and scale.
                if (worldPositionStays) go.transform.position = pos;
            }
            else go.transform.localPosition = srcGo.transform.position;
            foreach (var (_, dst) in pairs) Runtime.ComponentAdded(dst);
            return (T)map[original];
        }
    }
}
