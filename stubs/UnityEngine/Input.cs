namespace UnityEngine
{
    public sealed class Input
    {
        public static Vector3 mousePosition { get { throw null; } }
    }
}
