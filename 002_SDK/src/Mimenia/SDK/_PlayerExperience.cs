namespace Mimenia.SDK
{
    public static class _PlayerExperience
    {
        /// <summary>
        /// Quarters of the current level's experience reached: 0..3, 4 or more when past it, 0 at
        /// the top level.
        /// </summary>
        public static int LevelQuater(Player player)
        {
            int[] thresholds = ItemDatabase.instance.levelExperience;
            if (player.level >= thresholds.Length)
                return 0;
            int from = thresholds[player.level - 1];
            return (player.Items.Experience.Count - from) * 4 / (thresholds[player.level] - from);
        }
    }
}
