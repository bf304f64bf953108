namespace UnityEngine
{
    public enum RuntimePlatform { OSXPlayer, IPhonePlayer, Android }
}
