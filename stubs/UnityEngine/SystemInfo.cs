// Stands in for UnityEngine.SystemInfo: the device id is stable per PlayerPrefs file.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public sealed class SystemInfo
    {
        /// <summary>32 hex digits made from the full path of Host.PlayerPrefsPath, so each "device" keeps its own.</summary>
        public static string deviceUniqueIdentifier
        {
            get { return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(Path.GetFullPath(Host.PlayerPrefsPath)))).ToLowerInvariant(); }
        }
    }
}
