namespace UnityEngine
{
    public enum Space { World, Self }
}
