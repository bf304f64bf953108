// Stands in for UnityEngine.Animation (legacy): nothing is animated; the clip last played is kept.
namespace UnityEngine
{
    public sealed class Animation : Behaviour
    {
        /// <summary>The clip last played, "default" for the default clip (not part of Unity).</summary>
        public string state { get; private set; }
        public bool Play() { return Play("default"); }

        public bool Play(string animation)
        {
            state = animation;
            return true;
        }
    }
}
