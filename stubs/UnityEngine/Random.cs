// Stands in for UnityEngine.Random: a seedable generator (Host.Reset seeds it with 0).
namespace UnityEngine
{
    public sealed class Random
    {
        static System.Random generator = new System.Random(0);

        public static void InitState(int seed) { generator = new System.Random(seed); }

        /// <summary>Both ends included.</summary>
        public static float Range(float min, float max) { return min + (max - min) * (float)(generator.Next(0x1000001) / (double)0x1000000); }

        /// <summary>max excluded (min when max is not above it).</summary>
        public static int Range(int min, int max) { return max > min ? generator.Next(min, max) : min; }
    }
}
