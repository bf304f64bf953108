namespace UnityEngine
{
    public sealed class Sprite : Object
    {
    }
}
