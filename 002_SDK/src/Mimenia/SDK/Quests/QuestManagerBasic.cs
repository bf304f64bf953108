using System;
using System.Collections.Generic;
using Mimenia.SDK.Entities;

namespace Mimenia.SDK.Quests
{
    public class QuestManagerBasic : PlayerStored
    {
        public static void OnCompleteQuestType(QuestType type) { throw new NotImplementedException(); }
        public int appearLevel;
        public bool hideQuests;
        public event Action OnUpdate;
        public List<QuestInfo> ActiveQuests { get { throw new NotImplementedException(); } }
        public EntityBase GetTarget() { throw new NotImplementedException(); }
        public override JsonObject Serialize() { throw new NotImplementedException(); }
        public override void Deserialize(JsonObject _data) { throw new NotImplementedException(); }
    }
}
