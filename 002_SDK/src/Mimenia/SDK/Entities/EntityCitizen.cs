using System;
using Mimenia.SDK.Quests;

namespace Mimenia.SDK.Entities
{
    public class EntityCitizen : EntityBase
    {
        public event Action<EntityCitizen, QuestInfo> OnSold;
        public EntityBase Target { get { throw null; } set { } }
        protected Unit aba;
        public QuestInfo Quest { get { throw null; } }
        public EntityState CurrentEntityState { get { throw null; } }
        public void StartMoving(EntityBase target) { throw null; }
        public void MoveStop() { throw null; }
        protected void PlayHello(string state) { throw null; }
        protected void PlayJoy() { throw null; }
        protected void TakeQuest() { throw null; }
        protected virtual void OnStop(Unit _unit) { throw null; }
        protected virtual void CompleteQuest() { throw null; }
        protected virtual bool CanTakeQuest() { throw null; }
    }
}
