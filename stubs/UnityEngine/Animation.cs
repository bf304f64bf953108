namespace UnityEngine
{
    public sealed class Animation : Behaviour
    {
        public bool Play() { throw null; }
        public bool Play(string animation) { throw null; }
    }
}
