using System;
using System.Collections;
using System.Collections.Generic;
using Mimenia.SDK.Tools;
using UnityEngine;

namespace Mimenia.SDK
{
    public static class SDKExtensions
    {
        /// <summary>
        /// The first element, or the default when there is none.
        /// </summary>
        public static T First<T>(this IEnumerable<T> _source, T _default)
        {
            foreach (T item in _source)
                return item;
            return _default;
        }

        /// <summary>
        /// Calls the action if there is one.
        /// </summary>
        public static void Execute(this Action _action)
        {
            if (_action != null)
                _action();
        }

        public static void Execute<T>(this Action<T> _action, T _arg)
        {
            if (_action != null)
                _action(_arg);
        }

        public static void Execute<T1, T2>(this Action<T1, T2> _action, T1 _arg1, T2 _arg2)
        {
            if (_action != null)
                _action(_arg1, _arg2);
        }

        /// <summary>
        /// Calls back once the seconds have passed on the game clock (Clocks.time), as a coroutine
        /// of the owner.
        /// </summary>
        public static void CallTimeoutByClock(this MonoBehaviour _owner, Action _callback, long _seconds)
        {
            _owner.StartCoroutine(WaitClock(_callback, Clocks.time + _seconds));
        }

        static IEnumerator WaitClock(Action _callback, long _end)
        {
            while (Clocks.time < _end)
                yield return null;
            _callback();
        }

        /// <summary>
        /// Adds the key or overwrites its value.
        /// </summary>
        public static void Replace<TKey, TValue>(this IDictionary<TKey, TValue> _dict, TKey _key, TValue _value)
        {
            _dict[_key] = _value;
        }

        public static string Localize(this string _key)
        {
            return Language.Get(_key);
        }

        public static bool CheckFlag(this GameCamera.Restrictions _value, GameCamera.Restrictions _flag)
        {
            return (_value & _flag) != 0;
        }

        static readonly Dictionary<Icons, Sprite> iconSprites = new Dictionary<Icons, Sprite>();

        /// <summary>
        /// The icon's sprite (a placeholder named after the icon: the art is not part of the
        /// scripts).
        /// </summary>
        public static Sprite GetSprite(this Icons _icon)
        {
            Sprite sprite;
            if (!iconSprites.TryGetValue(_icon, out sprite))
            {
                sprite = new Sprite { name = _icon.ToString() };
                iconSprites[_icon] = sprite;
            }
            return sprite;
        }
    }
}
