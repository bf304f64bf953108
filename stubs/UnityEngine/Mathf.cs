namespace UnityEngine
{
    public struct Mathf
    {
        public const float PI = 3.1415927F;
        public static float Sin(float f) { throw null; }
        public static float Cos(float f) { throw null; }
        public static float Sqrt(float f) { throw null; }
        public static float Pow(float f, float p) { throw null; }
        public static float Log(float f, float p) { throw null; }
        public static float Ceil(float f) { throw null; }
        public static int CeilToInt(float f) { throw null; }
        public static int RoundToInt(float f) { throw null; }
        public static float Min(float a, float b) { throw null; }
        public static int Min(int a, int b) { throw null; }
        public static float Max(float a, float b) { throw null; }
    }
}
