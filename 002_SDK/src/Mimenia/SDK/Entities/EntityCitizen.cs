using System;
using Mimenia.SDK.Quests;

namespace Mimenia.SDK.Entities
{
    public class EntityCitizen : EntityBase
    {
        public event Action<EntityCitizen, QuestInfo> OnSold;
        public EntityBase Target { get { throw new NotImplementedException(); } set { } }
        protected Unit aba;
        public QuestInfo Quest { get { throw new NotImplementedException(); } }
        public EntityState CurrentEntityState { get { throw new NotImplementedException(); } }
        public void StartMoving(EntityBase target) { throw new NotImplementedException(); }
        public void MoveStop() { throw new NotImplementedException(); }
        protected void PlayHello(string state) { throw new NotImplementedException(); }
        protected void PlayJoy() { throw new NotImplementedException(); }
        protected void TakeQuest() { throw new NotImplementedException(); }
        protected virtual void OnStop(Unit _unit) { throw new NotImplementedException(); }
        protected virtual void CompleteQuest() { throw new NotImplementedException(); }
        protected virtual bool CanTakeQuest() { throw new NotImplementedException(); }
    }
}
