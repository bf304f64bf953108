// Stands in for UnityEngine.Mathf: float maths.
using System;

namespace UnityEngine
{
    public struct Mathf
    {
        public const float PI = 3.1415927F;

        public static float Sin(float f) { return (float)Math.Sin(f); }
        public static float Cos(float f) { return (float)Math.Cos(f); }
        public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
        public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
        public static float Log(float f, float p) { return (float)Math.Log(f, p); }
        public static float Ceil(float f) { return (float)Math.Ceiling(f); }
        public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
        /// <summary>Halves go to the even number, as in Unity.</summary>
        public static int RoundToInt(float f) { return (int)Math.Round(f); }
        public static float Min(float a, float b) { return a < b ? a : b; }
        public static int Min(int a, int b) { return a < b ? a : b; }
        /// <summary>
        /// Float only here, though Unity's Mathf also has Max(int, int); int arguments widen to
        /// float.
        /// </summary>
        public static float Max(float a, float b) { return a > b ? a : b; }
        public static float Clamp01(float value) { return value < 0 ? 0 : value > 1 ? 1 : value; }
    }
}
