/*
 * Plays festival fireworks particles through a static call; each Awake stores itself as the shared
 * instance, so the last one awakened plays.
 */
using UnityEngine;

namespace Mimenia.SDK
{
    /// <summary>
    /// The festival's fireworks over the town.
    /// </summary>
    public class FestivalFireworks : MonoBehaviour
    {
        static FestivalFireworks instance;

        [SerializeField] private ParticleSystem particles;

        void Awake()
        {
            instance = this;
        }

        public static void Play()
        {
            instance.particles.Play();
        }
    }
}
