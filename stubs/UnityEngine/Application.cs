// Stands in for UnityEngine.Application: answers what the host set (Host.Platform, Host.BundleIdentifier).
using System.IO;

namespace UnityEngine
{
    public sealed class Application
    {
        public static RuntimePlatform platform { get { return Host.Platform; } }
        public static string bundleIdentifier { get { return Host.BundleIdentifier; } }
        /// <summary>The device's cache folder: beside its PlayerPrefs file, named after it with ".cache".</summary>
        public static string temporaryCachePath { get { return Path.ChangeExtension(Path.GetFullPath(Host.PlayerPrefsPath), ".cache"); } }
    }
}
