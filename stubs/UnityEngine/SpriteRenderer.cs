namespace UnityEngine
{
    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get { throw null; } set { } }
        public Color color { get { throw null; } set { } }
    }
}
