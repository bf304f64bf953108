using System.Collections.Generic;
using UnityEngine;

public static class GlobalExtensions
{
    public static T Cast<T>(this object value, T defaultValue) { throw null; }
    public static T CastNew<T>(this object value) where T : new() { throw null; }
    public static List<T> ToList<T>(this IEnumerable<T> source) { throw null; }
    public static bool Contains<T>(this T[] array, T item) { throw null; }
    public static T GetRandom<T>(this IList<T> list) { throw null; }
    public static T GetClamped<T>(this T[] array, int index) { throw null; }
    public static T Get<T>(this IList<T> list, int index) { throw null; }
    public static Vector3 RandomXZ(this Vector3 v, float min, float max) { throw null; }
    public static Vector3 RandomXYZ(this Vector3 v, float min, float max) { throw null; }
    public static bool IsInside(this Vector3 point, Bounds bounds) { throw null; }
}
