namespace UnityEngine
{
    public class Material : Object
    {
        public Color color { get { throw null; } set { } }
    }
}
