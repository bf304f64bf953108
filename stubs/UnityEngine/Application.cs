// Stands in for UnityEngine.Application: answers what the host set (Host.Platform, Host.BundleIdentifier).
namespace UnityEngine
{
    public sealed class Application
    {
        public static RuntimePlatform platform { get { return Host.Platform; } }
        public static string bundleIdentifier { get { return Host.BundleIdentifier; } }
    }
}
