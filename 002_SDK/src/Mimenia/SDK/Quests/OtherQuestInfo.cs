using System.Collections.Generic;
using Mimenia.SDK.Items;

namespace Mimenia.SDK.Quests
{
    public class OtherQuestInfo
    {
        public OtherQuestInfo() { }
        public OtherQuestInfo(OtherQuestTask[] tasks) { }
        public OtherQuestTask[] tasks;
        public List<Item[]> rewards;
        public bool CheckTasksDone() { throw null; }
        public void SetTaskDone(OtherQuestTask task) { throw null; }
        public JsonObject Serialize() { throw null; }
        public void Deserialize(JsonObject data) { throw null; }
    }
}
