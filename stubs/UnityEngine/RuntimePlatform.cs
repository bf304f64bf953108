// Stands in for UnityEngine.RuntimePlatform (the values in use).
namespace UnityEngine
{
    public enum RuntimePlatform { OSXPlayer, WindowsPlayer, IPhonePlayer, Android, LinuxPlayer }
}
