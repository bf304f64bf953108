using System;
using System.Collections.Generic;
using UnityEngine;
using Mimenia.SDK.Quests;

namespace Mimenia.SDK.Entities
{
    /// <summary>
    /// A citizen walking the town: its view's Unit walks it to a target entity. One that shops (a
    /// customer) asks for a request (its Quest), and its sale raises OnSold.
    /// </summary>
    public class EntityCitizen : EntityBase
    {
        public event Action<EntityCitizen, QuestInfo> OnSold;
        public EntityBase Target { get; set; }
        protected Unit unit;
        EntityState entityState;
        public QuestInfo Quest { get; protected set; }
        public EntityState CurrentEntityState { get { return entityState; } }

        protected override void Init()
        {
            base.Init();
            unit = ViewObject.GetComponent<Unit>();
        }

        /// <summary>
        /// Walks to the target's view; OnStop runs on arrival.
        /// </summary>
        public void StartMoving(EntityBase target)
        {
            Target = target;
            entityState = EntityState.MOVE;
            unit.MoveTo(target.ViewObjectPosition, _unit =>
            {
                entityState = EntityState.WAIT;
                OnStop(_unit);
            });
        }

        public void MoveStop()
        {
            unit.Stop();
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

        /// <summary>
        /// Asks for a request when it can: one to three of a good of the player's level.
        /// </summary>
        protected void TakeQuest()
        {
            if (!CanTakeQuest())
                return;
            List<DatabaseEntry> goods = DataManager.items.entries.FindAll(e => !((ItemData)e).Weightless && ((ItemData)e).Level <= Player.level);
            Quest = new QuestInfo { tasks = new List<QuestTask> { new QuestTask { itemID = goods.GetRandom().id, itemCount = UnityEngine.Random.Range(1, 4) } } };
        }

        /// <summary>
        /// Arrived: a town citizen goes in at its target and leaves the map.
        /// </summary>
        protected virtual void OnStop(Unit _unit)
        {
            Destroy();
        }

        /// <summary>
        /// Its request is done.
        /// </summary>
        protected virtual void CompleteQuest()
        {
            Quest = null;
        }

        protected virtual bool CanTakeQuest()
        {
            return Quest == null;
        }

        /// <summary>
        /// A sale: its request is completed, then OnSold tells of it.
        /// </summary>
        protected void Sell()
        {
            QuestInfo sold = Quest;
            CompleteQuest();
            OnSold.Execute(this, sold);
        }
    }
}
