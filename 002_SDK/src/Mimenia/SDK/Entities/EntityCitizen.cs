using System;
using UnityEngine;
using Mimenia.SDK.Quests;

namespace Mimenia.SDK.Entities
{
    /// <summary>
    /// A citizen walking the town: its view's Unit walks it to a target entity.
    /// </summary>
    public class EntityCitizen : EntityBase
    {
        public event Action<EntityCitizen, QuestInfo> OnSold;
        public EntityBase Target { get; set; }
        protected Unit aba;
        EntityState entityState;
        public QuestInfo Quest { get { throw new NotImplementedException(); } }
        public EntityState CurrentEntityState { get { return entityState; } }

        protected override void Init()
        {
            base.Init();
            aba = ViewObject.GetComponent<Unit>();
        }

        /// <summary>
        /// Walks to the target's view; OnStop runs on arrival.
        /// </summary>
        public void StartMoving(EntityBase target)
        {
            Target = target;
            entityState = EntityState.MOVE;
            aba.MoveTo(target.ViewObjectPosition, _unit =>
            {
                entityState = EntityState.IDLE;
                OnStop(_unit);
            });
        }

        public void MoveStop()
        {
            aba.Stop();
            entityState = EntityState.IDLE;
        }

        protected void PlayHello(string state)
        {
            ViewObject.GetComponentInChildren<Animator>().Play(state);
        }

        protected void PlayJoy()
        {
            ViewObject.GetComponentInChildren<Animator>().Play("joy");
        }

        protected void TakeQuest() { throw new NotImplementedException(); }

        /// <summary>
        /// Arrived: a town citizen goes in at its target and leaves the map.
        /// </summary>
        protected virtual void OnStop(Unit _unit)
        {
            Destroy();
        }

        protected virtual void CompleteQuest() { throw new NotImplementedException(); }
        protected virtual bool CanTakeQuest() { throw new NotImplementedException(); }
    }
}
