using System;

namespace Mimenia.SDK.Quests
{
    public class QuestManagerBoard : QuestManagerBasic
    {
        public bool isReady { get { throw null; } }
        public event Action<QuestInfo> OnQuestNew;
        public event Action<QuestInfo> OnQuestReject;
        public void forceReject(QuestInfo quest) { throw null; }
        public void complete(QuestInfo quest) { throw null; }
        public bool DropPendingReward() { throw null; }
        public void SpeedUpQuest(QuestInfo quest, int index) { throw null; }
        public void ShowSafe() { throw null; }
    }
}
