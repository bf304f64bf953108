namespace Mimenia.SDK.Tools
{
    public static class NativeTools
    {
        public static string IMEI { get { throw null; } }
        public static string InstallerId { get { throw null; } }
        public static void OpenURL(string url) { throw null; }
    }
}
