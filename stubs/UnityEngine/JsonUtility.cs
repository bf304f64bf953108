// Stands in for UnityEngine.JsonUtility: JSON into the fields Unity serializes (engine object references are left out).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json.Nodes;

namespace UnityEngine
{
    /// <summary>Like Unity, a type without serialized fields (a Dictionary, say) comes back empty.</summary>
    public static class JsonUtility
    {
        public static T FromJson<T>(string json)
        {
            // A top-level array, list or primitive is read here, whereas Unity's FromJson wants a
            // JSON object.
            return (T)Read(JsonNode.Parse(json), typeof(T));
        }

        static object Read(JsonNode _node, Type _type)
        {
            if (_type == typeof(string))
                return _node.GetValue<string>();
            if (_type == typeof(bool))
                return _node.GetValue<bool>();
            if (_type.IsEnum)
                return Enum.ToObject(_type, _node.GetValue<long>());
            if (_type.IsPrimitive)
                return Convert.ChangeType(_node.GetValue<decimal>(), _type);
            Type element = _type.IsArray ? _type.GetElementType() : _type.IsGenericType && _type.GetGenericTypeDefinition() == typeof(List<>) ? _type.GetGenericArguments()[0] : null;
            if (element != null)
            {
                IList items = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
                foreach (JsonNode n in _node.AsArray())
                    items.Add(Read(n, element));
                if (!_type.IsArray)
                    return items;
                Array a = Array.CreateInstance(element, items.Count);
                items.CopyTo(a, 0);
                return a;
            }
            // Any type is built this way, MonoBehaviour included, where Unity's FromJson refuses
            // MonoBehaviour and ScriptableObject types.
            object o = Activator.CreateInstance(_type, true);
            JsonObject values = _node.AsObject();
            foreach (FieldInfo f in Serializer.Fields(_type))
            {
                JsonNode v;
                if (values.TryGetPropertyValue(f.Name, out v) && v != null && !typeof(Object).IsAssignableFrom(f.FieldType))
                    f.SetValue(o, Read(v, f.FieldType));
            }
            return o;
        }
    }
}
