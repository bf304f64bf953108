namespace UnityEngine
{
    public class Renderer : Component
    {
        public Material material { get { throw null; } set { } }
        public int sortingOrder { get { throw null; } set { } }
    }
}
