namespace Mimenia.SDK
{
    public static class MiniJson
    {
        public static string Serialize(object obj) { throw null; }
        public static object Deserialize(string json) { throw null; }
    }
}
