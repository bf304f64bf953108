namespace UnityEngine
{
    public sealed class Random
    {
        public static float Range(float min, float max) { throw null; }
        public static int Range(int min, int max) { throw null; }
    }
}
