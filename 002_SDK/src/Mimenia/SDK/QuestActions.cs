using System;
using System.Collections.Generic;
using UnityEngine;
using Mimenia.SDK.Items;
using Mimenia.SDK.Tutorial;

namespace Mimenia.SDK
{
    /// <summary>
    /// A stage of a quest: done once all its objectives are; then its reward waits for the player.
    /// </summary>
    public class QuestActions : MonoBehaviour
    {
        /// <summary>
        /// A stage ended: its name and its number in the quest.
        /// </summary>
        public static event Action<string, int> OnGlobalQuestActionEnd;

        [SerializeField] private QuestLogic[] objectives = new QuestLogic[0];
        public List<Item> Reward = new List<Item>();

        QuestActionsOrder order;
        int number;

        public QuestLogic[] AllObjectives { get { return objectives; } }

        /// <summary>
        /// A tutorial (a cutscene) is playing: no quest starts meanwhile.
        /// </summary>
        public static bool IsCutsceneActive()
        {
            return TutorialBase.Playing != null;
        }

        public bool IsComplete()
        {
            foreach (QuestLogic objective in objectives)
            {
                if (!objective.IsComplete)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// The stage's reward and its objectives' bonus rewards.
        /// </summary>
        public List<Item> GetReward()
        {
            List<Item> reward = new List<Item>(Reward);
            foreach (QuestLogic objective in objectives)
                reward.AddRange(objective.GetBonusReward());
            return reward;
        }

        /// <summary>
        /// Runs the objectives not complete yet; a stage with none left is done at once.
        /// </summary>
        public void Begin(QuestActionsOrder _order, int _number)
        {
            order = _order;
            number = _number;
            foreach (QuestLogic objective in objectives)
            {
                if (!objective.IsComplete)
                    objective.Begin(this);
            }
            Check();
        }

        /// <summary>
        /// Ends the stage once all its objectives are complete (its end told once: not again when a
        /// save restores it).
        /// </summary>
        public void Check()
        {
            if (order == null || !IsComplete())
                return;
            QuestActionsOrder done = order;
            Stop();
            if (!done.Restored)
                OnGlobalQuestActionEnd.Execute(name, number);
            done.StageComplete();
        }

        public void Stop()
        {
            order = null;
            foreach (QuestLogic objective in objectives)
                objective.End();
        }

        /// <summary>
        /// What an objective would show the player; nothing in the game reads it, so it keeps
        /// nothing.
        /// </summary>
        public class Objective
        {
            public Objective(QuestLogic logic, string text, string hint, Sprite icon, int progress, int target) { }
            public Objective(QuestLogic logic, string text, bool isComplete) { }
        }
    }
}
