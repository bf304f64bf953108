namespace Mimenia.SDK
{
    public static class _PlayerExperience
    {
        public static int LevelQuater(Player player) { throw null; }
    }
}
