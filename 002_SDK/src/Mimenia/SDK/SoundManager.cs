namespace Mimenia.SDK
{
    public static class SoundManager
    {
        public static bool sfx { get { throw null; } }
        public static bool music { get { throw null; } }
        public static void ToggleSound(bool on) { throw null; }
        public static void ToggleMusic(bool on) { throw null; }
    }
}
