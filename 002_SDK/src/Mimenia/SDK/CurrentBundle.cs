/*
 * Reports the app's identity: the identifier comes from Unity, while version and revision are
 * fixed.
 */
using UnityEngine;

namespace Mimenia.SDK
{
    /// <summary>
    /// Identity of this build.
    /// </summary>
    public static class CurrentBundle
    {
        public static string identifier
        {
            get { return Application.bundleIdentifier; }
        }

        public static string version
        {
            // Hard-coded strings, separate from Unity's player settings version.
            get { return "1.0"; }
        }

        public static string revision
        {
            get { return "1"; }
        }
    }
}
