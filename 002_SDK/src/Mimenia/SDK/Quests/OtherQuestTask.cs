using Mimenia.SDK.Items;

namespace Mimenia.SDK.Quests
{
    public class OtherQuestTask
    {
        public OtherQuestTask(OtherQuestInfo quest, Item item, Item[] rewards) { }
        public Item Item { get { throw null; } }
        public OtherQuestInfo Quest { get { throw null; } }
        public Item[] RewardItems { get { throw null; } }
        public OtherQuestState State { get { throw null; } }
    }
}
