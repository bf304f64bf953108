using System;

namespace Mimenia.SDK.Quests
{
    public class CarQuestInfo
    {
        public CarQuestInfo() { }
        public CarQuestInfo(OtherQuestInfo info) { }
        public int Number;
        public bool IsPremade;
        public bool IsSpecialQuest;
        public string Name;
        public JsonObject Serialize() { throw new NotImplementedException(); }
        public void Deserialize(JsonObject data) { throw new NotImplementedException(); }
    }
}
