using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Mimenia.SDK.Tools
{
    public static class ToolsExtensions
    {
        /// <summary>
        /// Runs the action once after the delay, as a coroutine of the owner.
        /// </summary>
        public static void CallTimeout(this MonoBehaviour _owner, Action _action, float _delaySeconds)
        {
            _owner.StartCoroutine(Wait(_action, _delaySeconds));
        }

        static IEnumerator Wait(Action _action, float _delaySeconds)
        {
            yield return new WaitForSeconds(_delaySeconds);
            _action();
        }

        public static bool IsInRange<T>(this IList<T> _list, int _index)
        {
            return _index >= 0 && _index < _list.Count;
        }
    }
}
