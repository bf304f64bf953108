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
        /// Gems to finish now a quest of the type that ends at <paramref name="time"/> on the game
        /// clock.
        /// </summary>
        public static int SpeedUpPrice(QuestType type, long time)
        {
            return SpeedUpPrice(time);
        }

        /// <summary>
        /// Gems to skip the time left until <paramref name="time"/> on the game clock: one per
        /// started minute, 0 when none is left.
        /// </summary>
        public static int SpeedUpPrice(long time)
        {
            long seconds = time - Clocks.time;
            return seconds > 0 ? (int)((seconds + SecondsPerGem - 1) / SecondsPerGem) : 0;
        }
    }
}
