using Mimenia.SDK.Config;
using UnityEngine;

namespace Mimenia.SDK.Tools
{
    /// <summary>
    /// What the device tells or does for the game.
    /// </summary>
    public static class NativeTools
    {
        public static string IMEI
        {
            get { return SystemInfo.deviceUniqueIdentifier; }
        }

        /// <summary>
        /// The store app that installs the game on the build's platform.
        /// </summary>
        public static string InstallerId
        {
            get
            {
                switch (BundleManager.platform)
                {
                    case PlatformTypes.IOS:
                        return "com.apple.AppStore";
                    case PlatformTypes.AMAZON:
                        return "com.amazon.venezia";
                    default:
                        return "com.android.vending";
                }
            }
        }

        /// <summary>
        /// Opens the address in the device's browser; the desktop only logs it.
        /// </summary>
        public static void OpenURL(string _url)
        {
            Debug.Log("OpenURL " + _url);
        }
    }
}
