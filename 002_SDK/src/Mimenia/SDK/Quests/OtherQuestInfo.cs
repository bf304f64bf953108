using System;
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
        public bool CheckTasksDone() { throw new NotImplementedException(); }
        public void SetTaskDone(OtherQuestTask task) { throw new NotImplementedException(); }
        public JsonObject Serialize() { throw new NotImplementedException(); }
        public void Deserialize(JsonObject data) { throw new NotImplementedException(); }
    }
}
