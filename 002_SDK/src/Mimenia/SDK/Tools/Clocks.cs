namespace Mimenia.SDK.Tools
{
    public static class Clocks
    {
        public static long time { get { throw null; } }
        public static long UnixTime { get { throw null; } }
        public static string SecToTime(long seconds) { throw null; }
    }
}
