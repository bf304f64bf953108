// Stands in for UnityEngine.Animator: nothing is animated; the state last played is kept.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        /// <summary>The state last played or cross-faded to (not part of Unity).</summary>
        public string state { get; private set; }
        public void Play(string stateName) { state = stateName; }
        public void CrossFade(string stateName, float transitionDuration) { state = stateName; }
    }
}
