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
        public MonoBehaviour Root { get { throw new NotImplementedException(); } }
        protected Action onProgressUpdate;
        protected virtual void OnQuestBegin() { throw new NotImplementedException(); }
        protected virtual void OnStart() { throw new NotImplementedException(); }
        protected virtual void OnEnd() { throw new NotImplementedException(); }
        public virtual QuestActions.Objective GetObjectivesInfo() { throw new NotImplementedException(); }
        public virtual void Show() { throw new NotImplementedException(); }
        public virtual bool ShouldAbandon() { throw new NotImplementedException(); }
        public virtual int GetCost() { throw new NotImplementedException(); }
        public virtual Item[] GetBonusReward() { throw new NotImplementedException(); }
        public void InitObjectives(bool value) { throw new NotImplementedException(); }
        protected void Complete() { throw new NotImplementedException(); }
        protected void ShowObject(EntityBase target, bool flag) { throw new NotImplementedException(); }
        protected void ShowObject(List<EntityBase> targets, bool flag) { throw new NotImplementedException(); }
    }
}

namespace Mimenia.SDK
{
    public abstract class QuestLogic<T> : QuestLogic
    {
        protected T Obj { get { throw new NotImplementedException(); } }
    }
}
