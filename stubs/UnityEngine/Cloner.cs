// Part of the stand-in for the Unity engine: what the serializer does for Instantiate (copy an
// object with its children and components, references inside the copy pointing at the copy) and
// for new components (serialized strings, arrays and lists start empty, not null).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

// [Serializable] and [NonSerialized] are what the engine's serializer goes by.
#pragma warning disable SYSLIB0050

namespace UnityEngine
{
    internal static class Cloner
    {
        internal static Component CreateComponent(Type type, GameObject go)
        {
            if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type == typeof(Transform))
            {
                throw new ArgumentException("AddComponent: '" + type.Name + "' can't be added as a component");
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = go;
            return c;
        }

        internal static Object Clone(Object original, Transform parent, bool hasPlace, Vector3 position, Quaternion rotation)
        {
            if (!Object.IsAlive(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject sourceGo = original as GameObject;
            if ((object)sourceGo == null && original is Component) sourceGo = ((Component)original).m_GameObject;
            if ((object)sourceGo == null)
            {
                Object copy = original.CloneAsset();
                copy.m_Name = original.m_Name + "(Clone)";
                return copy;
            }

            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            int scene = (object)parent != null ? parent.m_GameObject.m_Scene : SceneManagement.SceneManager.ActiveHandle;
            GameObject root = CopyTree(sourceGo, scene, map);
            foreach (KeyValuePair<object, object> pair in map)
            {
                Component from = pair.Key as Component;
                if ((object)from != null) CopyFields(from, (Component)pair.Value, map);
            }
            foreach (KeyValuePair<object, object> pair in map)
            {
                Component to = pair.Value as Component;
                if ((object)to != null) Serialization.FillEmpty(to);
            }
            root.m_Name = sourceGo.m_Name + "(Clone)";

            Transform rt = root.m_Transform;
            if ((object)parent != null)
            {
                rt.m_Parent = parent;
                parent.m_Children.Add(rt);
            }
            if (hasPlace)
            {
                rt.position = position;
                rt.rotation = rotation;
            }
            else if ((object)parent == null)
            {
                rt.position = sourceGo.m_Transform.position;
                rt.rotation = sourceGo.m_Transform.rotation;
            }

            foreach (GameObject g in Runtime.Subtree(root)) Runtime.Register(g);
            Runtime.RefreshActivation(root);
            return (Object)map[original];
        }

        static GameObject CopyTree(GameObject source, int scene, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(source.m_Name, scene);
            copy.m_ActiveSelf = source.m_ActiveSelf;
            copy.m_Layer = source.m_Layer;
            copy.m_Tag = source.m_Tag;
            map[source] = copy;
            map[source.m_Transform] = copy.m_Transform;
            foreach (Component c in source.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component cc = CreateComponent(c.GetType(), copy);
                copy.m_Components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.m_Transform.m_Children)
            {
                GameObject childCopy = CopyTree(child.m_GameObject, scene, map);
                childCopy.m_Transform.m_Parent = copy.m_Transform;
                copy.m_Transform.m_Children.Add(childCopy.m_Transform);
            }
            return copy;
        }

        static readonly Dictionary<Type, List<FieldInfo>> s_CopiedFields = new Dictionary<Type, List<FieldInfo>>();

        // Engine components keep all their state; game components what the serializer keeps.
        static List<FieldInfo> CopiedFields(Type type)
        {
            List<FieldInfo> list;
            if (s_CopiedFields.TryGetValue(type, out list)) return list;
            list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((f.Attributes & FieldAttributes.NotSerialized) != 0 || f.IsInitOnly) continue;
                    if (!engineType && !Serialization.IsSerialized(f)) continue;
                    list.Add(f);
                }
            }
            s_CopiedFields[type] = list;
            return list;
        }

        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            foreach (FieldInfo f in CopiedFields(from.GetType()))
            {
                f.SetValue(to, CopyValue(f.GetValue(from), map, 0));
            }
        }

        // A serialized value in the copy: references into the copied hierarchy follow it, arrays,
        // lists and serializable classes are copied.
        static object CopyValue(object value, Dictionary<object, object> map, int depth)
        {
            if (value == null) return null;
            if (value is Object)
            {
                object mapped;
                return map.TryGetValue(value, out mapped) ? mapped : value;
            }
            Type type = value.GetType();
            // Structs come back as they are, so an object reference held inside a serializable
            // struct still points at the original hierarchy in this stub, whereas Unity's
            // Instantiate redirects such references to the copy as it does for fields of classes.
            if (type.IsPrimitive || type.IsEnum || value is string || type.IsValueType || depth > 7) return value;
            Array array = value as Array;
            if (array != null)
            {
                Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map, depth + 1), i);
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value) list.Add(CopyValue(item, map, depth + 1));
                return list;
            }
            if (Serialization.IsSerializableClass(type))
            {
                object copy = Activator.CreateInstance(type, true);
                foreach (FieldInfo f in Serialization.SerializedFields(type))
                {
                    f.SetValue(copy, CopyValue(f.GetValue(value), map, depth + 1));
                }
                return copy;
            }
            return value;
        }
    }

    internal static class Serialization
    {
        // A field of a game class that the serializer keeps: public or [SerializeField], of a type it handles.
        internal static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || (f.Attributes & FieldAttributes.NotSerialized) != 0) return false;
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) return false;
            return IsSerializableType(f.FieldType, 0);
        }

        static bool IsSerializableType(Type t, int depth)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsValueType) return t.Assembly == typeof(Object).Assembly || IsSerializableClass(t);
            if (depth > 0) return IsSerializableClass(t);
            if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType(), 1);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializableType(t.GetGenericArguments()[0], 1);
            return IsSerializableClass(t);
        }

        // A [Serializable] class or struct of the game (not one of the framework's own types).
        internal static bool IsSerializableClass(Type t)
        {
            if ((t.Attributes & TypeAttributes.Serializable) == 0 || t.IsAbstract || t.IsGenericType || t.IsInterface) return false;
            if (typeof(Object).IsAssignableFrom(t) || typeof(Delegate).IsAssignableFrom(t)) return false;
            string ns = t.Namespace ?? "";
            if (ns == "System" || ns.StartsWith("System.") || ns.StartsWith("Microsoft.")) return false;
            return t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
        }

        static readonly Dictionary<Type, List<FieldInfo>> s_Fields = new Dictionary<Type, List<FieldInfo>>();

        internal static List<FieldInfo> SerializedFields(Type type)
        {
            List<FieldInfo> list;
            if (s_Fields.TryGetValue(type, out list)) return list;
            list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(object) && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (IsSerialized(f)) list.Add(f);
                }
            }
            s_Fields[type] = list;
            return list;
        }

        // Serialized strings, arrays, lists and serializable classes that are null start empty.
        internal static void FillEmpty(Component c)
        {
            if (c.GetType().Assembly == typeof(Object).Assembly) return;
            FillEmpty(c, c.GetType(), 0);
        }

        static void FillEmpty(object target, Type type, int depth)
        {
            foreach (FieldInfo f in SerializedFields(type))
            {
                if (f.GetValue(target) != null) continue;
                Type ft = f.FieldType;
                object value = null;
                if (ft == typeof(string)) value = "";
                else if (ft.IsArray) value = Array.CreateInstance(ft.GetElementType(), 0);
                else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) value = Activator.CreateInstance(ft);
                else if (!ft.IsValueType && depth < 7 && IsSerializableClass(ft))
                {
                    value = Activator.CreateInstance(ft, true);
                    FillEmpty(value, ft, depth + 1);
                }
                if (value != null) f.SetValue(target, value);
            }
        }
    }
}
