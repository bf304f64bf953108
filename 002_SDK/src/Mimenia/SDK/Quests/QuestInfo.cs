/*
 * A quest manager's order: the items asked, the rewards paid, and when it can be sent.
 */
using System.Collections.Generic;

namespace Mimenia.SDK.Quests
{
    public class QuestInfo
    {
        public long time;
        public bool ready;
        public QuestState state;
        public List<QuestTask> tasks;
        public List<QuestTask> rewards;
    }
}
