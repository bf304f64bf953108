namespace UnityEngine
{
    public sealed class Debug
    {
        public static void Log(object message) { throw null; }
        public static void LogError(object message) { throw null; }
    }
}
