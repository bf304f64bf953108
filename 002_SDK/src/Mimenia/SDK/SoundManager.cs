using UnityEngine;

namespace Mimenia.SDK
{
    /// <summary>
    /// Sound and music switches, kept in PlayerPrefs; both on until switched off.
    /// </summary>
    public static class SoundManager
    {
        public static bool sfx
        {
            get { return PlayerPrefs.GetInt("sfx", 1) == 1; }
        }

        public static bool music
        {
            get { return PlayerPrefs.GetInt("music", 1) == 1; }
        }

        public static void ToggleSound(bool _on)
        {
            PlayerPrefs.SetInt("sfx", _on ? 1 : 0);
        }

        public static void ToggleMusic(bool _on)
        {
            PlayerPrefs.SetInt("music", _on ? 1 : 0);
        }
    }
}
