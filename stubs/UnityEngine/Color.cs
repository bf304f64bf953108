namespace UnityEngine
{
    public struct Color
    {
        public float a;
        public Color(float r, float g, float b, float a) { }
        public Color(float r, float g, float b) { }
        public static Color white { get { throw null; } }
        public static Color black { get { throw null; } }
        public static Color green { get { throw null; } }
        public static Color Lerp(Color a, Color b, float t) { throw null; }
    }
}
