namespace Mimenia.SDK.Config
{
    /// <summary>
    /// Settings of this build.
    /// </summary>
    public static class BundleManager
    {
        /// <summary>
        /// The store the build is made for.
        /// </summary>
        public static PlatformTypes platform
        {
            get { return PlatformTypes.ANDROID; }
        }

        /// <summary>
        /// Google Play licence key of the app (none in this build).
        /// </summary>
        public static string publicMarketKey
        {
            get { return string.Empty; }
        }

        public static string forumLink
        {
            get { return "http://forum.example/"; }
        }
    }
}
