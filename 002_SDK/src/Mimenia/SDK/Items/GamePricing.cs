using Mimenia.SDK.Quests;
using Mimenia.SDK.Tools;

namespace Mimenia.SDK.Items
{
    /// <summary>
    /// Gem prices.
    /// </summary>
    public static class GamePricing
    {
        /// <summary>
        /// Time one gem skips.
        /// </summary>
        const long SecondsPerGem = 60;

        /// <summary>
        /// Gems to finish now a quest of the type that ends at <paramref name="time"/> on the game clock.
        /// </summary>
        public static int SpeedUpPrice(QuestType type, long time)
        {
            return SpeedUpPrice(time - Clocks.time);
        }

        /// <summary>
        /// Gems to skip the time left: one per started minute, 0 when none is left.
        /// </summary>
        public static int SpeedUpPrice(long seconds)
        {
            return seconds > 0 ? (int)((seconds + SecondsPerGem - 1) / SecondsPerGem) : 0;
        }
    }
}
