// Stands in for UnityEngine.Input: the pointer is where the host put it (Host.MousePosition).
namespace UnityEngine
{
    public sealed class Input
    {
        public static Vector3 mousePosition { get { return Host.MousePosition; } }
    }
}
