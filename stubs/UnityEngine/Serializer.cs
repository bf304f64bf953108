// Part of the engine stand-in: which fields Unity serializes, the references a prefab would have set, and Instantiate's field copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Serializer
    {
        static readonly Dictionary<Type, List<FieldInfo>> fields = new Dictionary<Type, List<FieldInfo>>();

        /// <summary>
        /// The fields Unity serializes, inherited ones included: public or [SerializeField], neither static, readonly nor
        /// [NonSerialized], of a type it stores (primitives, enums, strings, engine objects, [Serializable] non-generic
        /// types, arrays or lists of these).
        /// </summary>
        internal static List<FieldInfo> Fields(Type _type)
        {
            List<FieldInfo> list;
            if (fields.TryGetValue(_type, out list))
                return list;
            list = new List<FieldInfo>();
            for (Type t = _type; t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!f.IsNotSerialized && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Stored(f.FieldType))
                        list.Add(f);
            fields[_type] = list;
            return list;
        }

        static bool Stored(Type _type)
        {
            if (_type.IsArray)
                return _type.GetArrayRank() == 1 && Stored(_type.GetElementType());
            if (_type.IsGenericType)
                return _type.GetGenericTypeDefinition() == typeof(List<>) && Stored(_type.GetGenericArguments()[0]);
            return _type.IsPrimitive || _type.IsEnum || _type == typeof(string) || typeof(Object).IsAssignableFrom(_type)
                || (_type.IsDefined(typeof(SerializableAttribute), false) && !_type.IsAbstract && (_type.Namespace == null || !_type.Namespace.StartsWith("System")));
        }

        /// <summary>
        /// Gives each empty field whose type is GameObject or an engine component a new child object named after the field,
        /// carrying it, as a prefab with every reference set would. Fields of the project's own types are left to the scene.
        /// </summary>
        internal static void FillReferences(Component _owner)
        {
            foreach (FieldInfo f in Fields(_owner.GetType()))
            {
                Type t = f.FieldType;
                bool engine = typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && t.Namespace != null && t.Namespace.StartsWith("UnityEngine")
                    && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour);
                if (f.GetValue(_owner) != null || !(engine || t == typeof(GameObject)))
                    continue;
                GameObject child = new GameObject(f.Name);
                child.transform.SetParent(_owner.transform, false);
                f.SetValue(_owner, t == typeof(GameObject) ? child : t == typeof(Transform) ? child.transform : (object)child.AddComponent(t));
            }
        }

        /// <summary>Copies the serialized fields; engine objects found in the map are replaced by their copies.</summary>
        internal static void Copy(object _from, object _to, Dictionary<Object, Object> _map)
        {
            foreach (FieldInfo f in Fields(_from.GetType()))
                f.SetValue(_to, Clone(f.GetValue(_from), _map));
        }

        static object Clone(object _value, Dictionary<Object, Object> _map)
        {
            if (_value == null)
                return null;
            Object o = _value as Object;
            if (!ReferenceEquals(o, null))
            {
                Object copy;
                return _map.TryGetValue(o, out copy) ? copy : o;
            }
            Type t = _value.GetType();
            if (t.IsPrimitive || t.IsEnum || _value is string)
                return _value;
            IList list = _value as IList;
            if (list != null)
            {
                IList c = t.IsArray ? Array.CreateInstance(t.GetElementType(), list.Count) : (IList)Activator.CreateInstance(t);
                for (int i = 0; i < list.Count; i++)
                {
                    if (t.IsArray)
                        c[i] = Clone(list[i], _map);
                    else
                        c.Add(Clone(list[i], _map));
                }
                return c;
            }
            // Like Unity, a serializable class needs no parameterless constructor.
            object n = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
            Copy(_value, n, _map);
            return n;
        }
    }
}
