using Mimenia.SDK.Quests;

namespace Mimenia.SDK.Items
{
    public static class GamePricing
    {
        public static int SpeedUpPrice(QuestType type, long time) { throw null; }
        public static int SpeedUpPrice(long seconds) { throw null; }
    }
}
