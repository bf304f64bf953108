using Mimenia.SDK.Items;

namespace Mimenia.SDK.Quests
{
    /// <summary>
    /// One line of a delivery quest: the item asked for and its reward (added to its quest's
    /// rewards).
    /// </summary>
    public class OtherQuestTask
    {
        readonly OtherQuestInfo quest;
        readonly Item item;
        readonly Item[] rewardItems;

        public OtherQuestTask(OtherQuestInfo quest, Item item, Item[] rewards)
        {
            this.quest = quest;
            this.item = item;
            rewardItems = rewards;
            quest.rewards.Add(rewards);
        }

        public Item Item { get { return item; } }
        public OtherQuestInfo Quest { get { return quest; } }
        public Item[] RewardItems { get { return rewardItems; } }
        public OtherQuestState State { get; internal set; }
    }
}
