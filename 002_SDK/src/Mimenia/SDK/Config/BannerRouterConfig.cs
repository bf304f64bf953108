namespace Mimenia.SDK.Config
{
    public static class BannerRouterConfig
    {
        /// <summary>
        /// Base address of the banner server and its files, ending in "/".
        /// </summary>
        public static string serverURL = "http://router.example/";
    }
}
