// Stands in for UnityEngine.Time: the game clock that Host.Frame advances.
namespace UnityEngine
{
    public sealed class Time
    {
        public static float deltaTime { get; internal set; }
        /// <summary>Game time since the world was reset.</summary>
        public static float time { get; internal set; }
        internal static int frameCount;
    }
}
