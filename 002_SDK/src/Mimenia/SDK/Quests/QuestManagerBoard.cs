using System;

namespace Mimenia.SDK.Quests
{
    public class QuestManagerBoard : QuestManagerBasic
    {
        public bool isReady { get { throw new NotImplementedException(); } }
        public event Action<QuestInfo> OnQuestNew;
        public event Action<QuestInfo> OnQuestReject;
        public void forceReject(QuestInfo quest) { throw new NotImplementedException(); }
        public void complete(QuestInfo quest) { throw new NotImplementedException(); }
        public bool DropPendingReward() { throw new NotImplementedException(); }
        public void SpeedUpQuest(QuestInfo quest, int index) { throw new NotImplementedException(); }
        public void ShowSafe() { throw new NotImplementedException(); }
    }
}
