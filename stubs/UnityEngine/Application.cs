namespace UnityEngine
{
    public sealed class Application
    {
        public static RuntimePlatform platform { get { throw null; } }
        public static string bundleIdentifier { get { throw null; } }
    }
}
