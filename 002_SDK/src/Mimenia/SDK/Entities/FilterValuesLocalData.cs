using System;
using UnityEngine;

using Object = UnityEngine.Object;

namespace Mimenia.SDK.Entities
{
    /// <summary>
    /// Named values set for one entry ("population", "maxPopulation", "skel"…).
    /// </summary>
    public class FilterValuesLocalData : ScriptableObject
    {
        [SerializeField] private JsonObject values = new JsonObject();

        /// <summary>
        /// The value under the key as T, else the default. An asset (a skeleton) is the named
        /// placeholder of its name.
        /// </summary>
        public T GetValue<T>(string key, T defaultValue)
        {
            object value;
            if (!values.TryGetValue(key, out value))
                return defaultValue;
            if (value is string && typeof(Object).IsAssignableFrom(typeof(T)))
            {
                Object asset = (Object)Activator.CreateInstance(typeof(T));
                asset.name = (string)value;
                return (T)(object)asset;
            }
            return value.Cast(defaultValue);
        }
    }
}
