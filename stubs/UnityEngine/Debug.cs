// Stands in for UnityEngine.Debug: Log to standard output, LogError to standard error.
using System;

namespace UnityEngine
{
    public sealed class Debug
    {
        public static void Log(object message) { Console.Out.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine(message); }
    }
}
