namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public void Play(string stateName) { throw null; }
        public void CrossFade(string stateName, float transitionDuration) { throw null; }
    }
}
