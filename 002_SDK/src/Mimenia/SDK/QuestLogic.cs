using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Mimenia.SDK.Items;
using Mimenia.SDK.Entities;

namespace Mimenia.SDK
{
    /// <summary>
    /// An objective of a quest stage (QuestActions): set up when the stage begins, complete once
    /// its condition is met.
    /// </summary>
    public abstract class QuestLogic : MonoBehaviour
    {
        /// <summary>
        /// Any objective's progress changed.
        /// </summary>
        public static event Action<QuestLogic> OnGlobalProgressUpdate;

        /// <summary>
        /// Called as the objective's progress changes (InitObjectives points it at
        /// OnGlobalProgressUpdate).
        /// </summary>
        protected Action onProgressUpdate;

        bool complete;
        bool running;
        QuestActions root;

        /// <summary>
        /// The stage the objective runs in.
        /// </summary>
        public MonoBehaviour Root { get { return root; } }

        public bool IsComplete { get { return complete; } }

        /// <summary>
        /// The objective is set up (subscribers subscribe); OnStart follows.
        /// </summary>
        protected virtual void OnQuestBegin()
        {
        }

        protected abstract void OnStart();

        protected abstract void OnEnd();

        public abstract QuestActions.Objective GetObjectivesInfo();

        /// <summary>
        /// Shows the player what the objective is about.
        /// </summary>
        public abstract void Show();

        /// <summary>
        /// True when the quest can't be done now: it is skipped.
        /// </summary>
        public virtual bool ShouldAbandon()
        {
            return false;
        }

        /// <summary>
        /// The quest's size that scales its rewards.
        /// </summary>
        public virtual int GetCost()
        {
            return 0;
        }

        public virtual Item[] GetBonusReward()
        {
            return new Item[0];
        }

        /// <summary>
        /// Readies the objective: its progress goes to OnGlobalProgressUpdate; _reset starts it
        /// over.
        /// </summary>
        public void InitObjectives(bool _reset)
        {
            onProgressUpdate = () => OnGlobalProgressUpdate.Execute(this);
            if (_reset)
                complete = false;
        }

        /// <summary>
        /// Runs the objective in its stage.
        /// </summary>
        public void Begin(QuestActions _root)
        {
            root = _root;
            running = true;
            InitObjectives(false);
            OnQuestBegin();
            OnStart();
        }

        public void End()
        {
            if (!running)
                return;
            running = false;
            OnEnd();
        }

        protected void Complete()
        {
            if (complete)
                return;
            complete = true;
            onProgressUpdate.Execute();
            root.Check();
        }

        /// <summary>
        /// Points the camera at the target (following it when _follow).
        /// </summary>
        protected void ShowObject(EntityBase target, bool _follow)
        {
            if (target == null)
                return;
            if (_follow)
                GameCamera.instance.Follow(target.ViewObjectTransform);
            else
                GameCamera.instance.ShowObject(target.ViewObjectTransform);
        }

        protected void ShowObject(List<EntityBase> targets, bool _follow)
        {
            ShowObject(targets.First(null), _follow);
        }

        public virtual JsonObject Serialize()
        {
            return new JsonObject { { "c", complete } };
        }

        public virtual void Deserialize(JsonObject _data)
        {
            complete = JSONHelper.Get<bool>(_data, "c");
        }
    }

    /// <summary>
    /// An objective with its settings and progress in one object (Obj), saved with it.
    /// </summary>
    public abstract class QuestLogic<T> : QuestLogic
    {
        [SerializeField] private T objective;

        protected T Obj { get { return objective; } }

        public override JsonObject Serialize()
        {
            JsonObject data = base.Serialize();
            foreach (FieldInfo field in typeof(T).GetFields())
                data[field.Name] = field.GetValue(objective);
            return data;
        }

        public override void Deserialize(JsonObject _data)
        {
            base.Deserialize(_data);
            foreach (FieldInfo field in typeof(T).GetFields())
            {
                if (_data != null && _data.ContainsKey(field.Name))
                    field.SetValue(objective, Convert.ChangeType(_data[field.Name], field.FieldType));
            }
        }
    }
}
