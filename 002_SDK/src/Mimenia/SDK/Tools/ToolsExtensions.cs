using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mimenia.SDK.Tools
{
    public static class ToolsExtensions
    {
        public static void CallTimeout(this MonoBehaviour owner, Action action, float delaySeconds) { throw null; }
        public static bool IsInRange<T>(this IList<T> list, int index) { throw null; }
    }
}
