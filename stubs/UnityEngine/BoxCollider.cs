namespace UnityEngine
{
    public sealed class BoxCollider : Collider
    {
        public Vector3 center { get { throw null; } set { } }
        public Vector3 size { get { throw null; } set { } }
    }
}
