namespace UnityEngine
{
    public static class JsonUtility
    {
        public static T FromJson<T>(string json) { throw null; }
    }
}
