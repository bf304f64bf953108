namespace UnityEngine
{
    public sealed class Rigidbody2D : Component
    {
        public float angularVelocity { get { throw null; } set { } }
    }
}
