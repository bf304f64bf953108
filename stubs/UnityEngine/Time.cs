namespace UnityEngine
{
    public sealed class Time
    {
        public static float deltaTime { get { throw null; } }
    }
}
