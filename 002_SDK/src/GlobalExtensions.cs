using System;
using System.Collections.Generic;
using System.Globalization;
using Mimenia.SDK.Tools;
using UnityEngine;
using Random = UnityEngine.Random;

public static class GlobalExtensions
{
    /// <summary>
    /// A JSON-decoded value (long, double, string, bool, JsonObject…) converted to T; the default
    /// on null or failure.
    /// </summary>
    public static T Cast<T>(this object _value, T _default)
    {
        if (_value == null)
            return _default;
        if (_value is T)
            return (T)_value;
        try
        {
            if (typeof(T).IsEnum)
                return (T)Enum.ToObject(typeof(T), Convert.ToInt64(_value));
            return (T)Convert.ChangeType(_value, typeof(T), CultureInfo.InvariantCulture);
        }
        catch (Exception)
        {
            return _default;
        }
    }

    /// <summary>
    /// Like Cast, with a new T instead of null.
    /// </summary>
    public static T CastNew<T>(this object _value) where T : new()
    {
        T result = _value.Cast(default(T));
        return result == null ? new T() : result;
    }

    /// <summary>
    /// A new list with the elements (safe to change the source while going through it).
    /// </summary>
    public static List<T> ToList<T>(this IEnumerable<T> _source)
    {
        return new List<T>(_source);
    }

    public static bool Contains<T>(this T[] _array, T _item)
    {
        return Array.IndexOf(_array, _item) >= 0;
    }

    public static T GetRandom<T>(this IList<T> _list)
    {
        return _list[Random.Range(0, _list.Count)];
    }

    /// <summary>
    /// The element at the index clamped into the array; default for an empty or null array.
    /// </summary>
    public static T GetClamped<T>(this T[] _array, int _index)
    {
        if (_array == null || _array.Length == 0)
            return default(T);
        return _array[Math.Max(0, Math.Min(_index, _array.Length - 1))];
    }

    /// <summary>
    /// The element at the index; default when the index is out of range.
    /// </summary>
    public static T Get<T>(this IList<T> _list, int _index)
    {
        return _list.IsInRange(_index) ? _list[_index] : default(T);
    }

    /// <summary>
    /// A random offset on the ground: x and z in [min, max] scaled by the vector, y = 0.
    /// </summary>
    public static Vector3 RandomXZ(this Vector3 _scale, float _min, float _max)
    {
        return new Vector3(_scale.x * Random.Range(_min, _max), 0, _scale.z * Random.Range(_min, _max));
    }

    /// <summary>
    /// x, y and z in [min, max] scaled by the vector.
    /// </summary>
    public static Vector3 RandomXYZ(this Vector3 _scale, float _min, float _max)
    {
        return new Vector3(_scale.x * Random.Range(_min, _max), _scale.y * Random.Range(_min, _max), _scale.z * Random.Range(_min, _max));
    }

    public static bool IsInside(this Vector3 _point, Bounds _bounds)
    {
        return _bounds.Contains(_point);
    }
}
