using System;
using System.Collections.Generic;
using UnityEngine;
using Mimenia.SDK.Items;
using Mimenia.SDK.Entities;

namespace Mimenia.SDK
{
    public abstract class QuestLogic : MonoBehaviour
    {
        public static event Action<QuestLogic> OnGlobalProgressUpdate;
        public MonoBehaviour Root { get { throw null; } }
        protected Action onProgressUpdate;
        protected virtual void OnQuestBegin() { throw null; }
        protected virtual void OnStart() { throw null; }
        protected virtual void OnEnd() { throw null; }
        public virtual QuestActions.Objective GetObjectivesInfo() { throw null; }
        public virtual void Show() { throw null; }
        public virtual bool ShouldAbandon() { throw null; }
        public virtual int GetCost() { throw null; }
        public virtual Item[] GetBonusReward() { throw null; }
        public void InitObjectives(bool value) { throw null; }
        protected void Complete() { throw null; }
        protected void ShowObject(EntityBase target, bool flag) { throw null; }
        protected void ShowObject(List<EntityBase> targets, bool flag) { throw null; }
    }
}

namespace Mimenia.SDK
{
    public abstract class QuestLogic<T> : QuestLogic
    {
        protected T Obj { get { throw null; } }
    }
}
