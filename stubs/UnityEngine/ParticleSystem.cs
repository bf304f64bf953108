namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        public bool isPlaying { get { throw null; } }
        public void Play() { throw null; }
    }
}
