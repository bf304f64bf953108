// Stands in for UnityEngine.ParticleSystem: no particles; a play lasts one second of game time.
namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        float stopsAt = -1;

        public bool isPlaying { get { return Time.time < stopsAt; } }
        public void Play() { stopsAt = Time.time + 1; }
    }
}
