namespace UnityEngine
{
    public sealed class SystemInfo
    {
        public static string deviceUniqueIdentifier { get { throw null; } }
    }
}
