using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mimenia.SDK
{
    public static class SDKExtensions
    {
        public static T First<T>(this IEnumerable<T> source, T defaultValue) { throw null; }
        public static void Execute(this Action action) { throw null; }
        public static void Execute<T>(this Action<T> action, T arg) { throw null; }
        public static void Execute<T1, T2>(this Action<T1, T2> action, T1 arg1, T2 arg2) { throw null; }
        public static void CallTimeoutByClock(this MonoBehaviour owner, Action callback, long seconds) { throw null; }
        public static void Replace<TKey, TValue>(this IDictionary<TKey, TValue> dict, TKey key, TValue value) { throw null; }
        public static string Localize(this string key) { throw null; }
        public static bool CheckFlag(this GameCamera.Restrictions value, GameCamera.Restrictions flag) { throw null; }
        public static Sprite GetSprite(this Icons icon) { throw null; }
    }
}
