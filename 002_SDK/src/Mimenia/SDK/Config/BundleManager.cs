namespace Mimenia.SDK.Config
{
    public static class BundleManager
    {
        public static PlatformTypes platform { get { throw null; } }
        public static string publicMarketKey { get { throw null; } }
        public static string forumLink { get { throw null; } }
    }
}
