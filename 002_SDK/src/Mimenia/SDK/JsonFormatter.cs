namespace Mimenia.SDK
{
    public static class JsonFormatter
    {
        public static string prettyPrint(string json) { throw null; }
    }
}
