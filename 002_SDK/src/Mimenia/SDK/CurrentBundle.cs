namespace Mimenia.SDK
{
    public static class CurrentBundle
    {
        public static string identifier { get { throw null; } }
        public static string version { get { throw null; } }
        public static string revision { get { throw null; } }
    }
}
