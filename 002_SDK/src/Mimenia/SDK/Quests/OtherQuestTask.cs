using System;
using Mimenia.SDK.Items;

namespace Mimenia.SDK.Quests
{
    public class OtherQuestTask
    {
        public OtherQuestTask(OtherQuestInfo quest, Item item, Item[] rewards) { }
        public Item Item { get { throw new NotImplementedException(); } }
        public OtherQuestInfo Quest { get { throw new NotImplementedException(); } }
        public Item[] RewardItems { get { throw new NotImplementedException(); } }
        public OtherQuestState State { get { throw new NotImplementedException(); } }
    }
}
