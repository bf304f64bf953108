using System;

namespace Mimenia.SDK.Quests
{
    public class QuestManagerCamelcade : QuestManagerBasic
    {
        public OtherQuestInfo GenerateQuestMulti(TaskData generator, int count) { throw new NotImplementedException(); }
    }
}
