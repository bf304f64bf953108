namespace UnityEngine
{
    public struct Vector2
    {
        public Vector2(float x, float y) { }
        public float magnitude { get { throw null; } }
        public static float Distance(Vector2 a, Vector2 b) { throw null; }
        public static implicit operator Vector2(Vector3 v) { throw null; }
    }
}
