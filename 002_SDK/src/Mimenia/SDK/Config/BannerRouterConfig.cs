namespace Mimenia.SDK.Config
{
    public static class BannerRouterConfig
    {
        public static string serverURL;
    }
}
