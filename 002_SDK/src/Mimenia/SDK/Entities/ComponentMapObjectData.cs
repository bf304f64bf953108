namespace Mimenia.SDK.Entities
{
    public class ComponentMapObjectData
    {
        public MapObjectSettings Settings { get { throw null; } }
        public bool IsClickable { get { throw null; } }
    }
}
