using System;
using System.Collections.Generic;
using Mimenia.SDK.Entities;

namespace Mimenia.SDK.Quests
{
    public class QuestManagerBasic : PlayerStored
    {
        public static void OnCompleteQuestType(QuestType type) { throw null; }
        public int appearLevel;
        public bool hideQuests;
        public event Action OnUpdate;
        public List<QuestInfo> ActiveQuests { get { throw null; } }
        public EntityBase GetTarget() { throw null; }
        public override JsonObject Serialize() { throw null; }
        public override void Deserialize(JsonObject _data) { throw null; }
    }
}
