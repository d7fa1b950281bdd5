// Stand-in for the Unity engine: Instantiate. Copies a GameObject with its hierarchy and components; the serialized fields
// (public or [SerializeField], of serializable types; every field of the engine's own components) are copied, and
// references into the copied hierarchy are pointed at the copies, as the engine's serialization does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static class Cloner
    {
        internal static Object Clone(Object original, Transform parent, bool worldStays, Vector3? position, Quaternion? rotation)
        {
            if (original == null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject source = original is Component ? ((Component)original).gameObject : original as GameObject;
            if (source == null)
            {
                Object copy = (Object)New(original.GetType());
                CopyFields(original, copy, map, 0);
                copy.name = original.name + "(Clone)";
                if (copy is ScriptableObject)
                    ((ScriptableObject)copy).RunAwake();
                return copy;
            }
            GameObject root = CopyTree(source, map);
            foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
                if (pair.Key is Component)
                    CopyFields(pair.Key, pair.Value, map, 0);
            root.name = source.name + "(Clone)";
            Transform t = root.transform;
            if (parent != null)
            {
                t.parentTransform = parent;
                parent.children.Add(t);
            }
            else
                root.sceneHandle = SceneManager.ActiveHandle;
            if (position.HasValue)
            {
                t.position = position.Value;
                t.rotation = rotation.Value;
            }
            else if (parent == null || worldStays)
            {
                t.position = source.transform.position;
                t.rotation = source.transform.rotation;
            }
            root.RefreshTree();
            return (Object)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(source.name, 0);
            map[source] = copy;
            copy.layer = source.layer;
            copy.tag = source.tag;
            if (!source.activeSelf)
                copy.SetActive(false);
            Transform st = source.transform;
            if (st.GetType() != typeof(Transform))
                copy.AddComponent(st.GetType());
            Transform ct = copy.transform;
            ct.localPosition = st.localPosition;
            ct.localRotation = st.localRotation;
            ct.localScale = st.localScale;
            map[st] = ct;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed)
                    continue;
                Component cc = (Component)New(c.GetType());
                cc.go = copy;
                copy.components.Add(cc);
                map[c] = cc;
                if (c is Behaviour)
                    ((Behaviour)cc).enabled = ((Behaviour)c).enabled;
            }
            foreach (Transform child in st.children)
            {
                Transform cc = CopyTree(child.gameObject, map).transform;
                cc.parentTransform = ct;
                ct.children.Add(cc);
            }
            return copy;
        }

        static object New(Type type)
        {
            return type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(type, true)
                : RuntimeHelpers.GetUninitializedObject(type);
        }

        static bool IsEngine(Type t) { return t.Assembly == typeof(Object).Assembly; }

        static void CopyFields(object source, object target, Dictionary<object, object> map, int depth)
        {
            for (Type t = source.GetType(); t != null && t != typeof(object) && t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour)
                && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(Transform); t = t.BaseType)
            {
                bool engine = IsEngine(t);
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute), false) || (!engine && (f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField), true)) || !Serializable(f.FieldType))))
                        continue;
                    object value;
                    if (TryCopy(f.GetValue(source), map, depth, out value))
                        f.SetValue(target, value);
                }
            }
        }

        static bool Serializable(Type t)
        {
            if (t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
                return true;
            // Jagged arrays and, below, nested lists are accepted, whereas Unity's serializer
            // skips them.
            if (t.IsArray)
                return Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                return Serializable(t.GetGenericArguments()[0]);
            return t.IsClass && !t.IsAbstract && !typeof(Delegate).IsAssignableFrom(t)
                && (IsEngine(t) || (t.IsDefined(typeof(SerializableAttribute), false) && (t.Namespace == null || !t.Namespace.StartsWith("System"))));
        }

        static bool TryCopy(object value, Dictionary<object, object> map, int depth, out object copy)
        {
            copy = value;
            if (value == null || value is string || value is Delegate || value.GetType().IsValueType)
                return true;
            object mapped;
            if (value is Object)
            {
                if (map.TryGetValue(value, out mapped))
                    copy = mapped;
                return true;
            }
            Type t = value.GetType();
            if (!Serializable(t) || depth > 8)
                return false;
            if (t.IsArray)
            {
                Array src = (Array)value;
                Array arr = Array.CreateInstance(t.GetElementType(), src.Length);
                for (int i = 0; i < src.Length; i++)
                    if (TryCopy(src.GetValue(i), map, depth + 1, out mapped))
                        arr.SetValue(mapped, i);
                copy = arr;
                return true;
            }
            if (value is IList)
            {
                IList list = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)value)
                    list.Add(TryCopy(item, map, depth + 1, out mapped) ? mapped : null);
                copy = list;
                return true;
            }
            // The copy takes the value's runtime type, whereas Unity's serializer, outside
            // SerializeReference, rebuilds a plain serializable class as the field's declared
            // type.
            copy = New(t);
            CopyFields(value, copy, map, depth + 1);
            return true;
        }
    }
}
