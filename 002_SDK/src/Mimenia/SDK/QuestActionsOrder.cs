using System;
using UnityEngine;

namespace Mimenia.SDK
{
    /// <summary>
    /// A running quest (a copy of its QuestData's Order): its stages one after another, each
    /// stage's reward claimed before the next begins.
    /// </summary>
    public class QuestActionsOrder : MonoBehaviour
    {
        [SerializeField] private QuestData ownerQuest;
        [SerializeField] private QuestActions[] acts = new QuestActions[0];

        int active;
        bool running;
        bool isComplete;

        /// <summary>
        /// The stage running or waiting for its reward; null before Begin and once the quest
        /// stopped.
        /// </summary>
        public QuestActions Active { get { return running ? acts[active] : null; } }

        /// <summary>
        /// Set as the active stage's reward is claimed: the next stage begins; after the last the
        /// quest is complete and stops.
        /// </summary>
        public bool IsComplete
        {
            get { return isComplete; }
            set
            {
                if (!value || !running)
                    return;
                active++;
                isComplete = active >= acts.Length;
                BeginStage();
            }
        }

        public QuestData OwnerQuest { get { return ownerQuest; } }

        /// <summary>
        /// The active stage is the one a save kept, while it begins again: its end, if it was done,
        /// was told before.
        /// </summary>
        public bool Restored { get; private set; }

        public QuestActions[] Acts { get { return acts; } }

        public event Action<QuestActions> OnStartEvent;

        /// <summary>
        /// The quest stopped by itself: complete, or with no stage to run.
        /// </summary>
        public event Action OnStopEvent;

        public void Begin()
        {
            gameObject.SetActive(true);
            BeginStage();
        }

        void BeginStage()
        {
            running = active < acts.Length;
            if (!running)
            {
                OnStopEvent.Execute();
                return;
            }
            OnStartEvent.Execute(acts[active]);
            acts[active].Begin(this, active);
            Restored = false;
        }

        /// <summary>
        /// The active stage is done: its reward waits for the player.
        /// </summary>
        public void StageComplete()
        {
            Player.Current.Quests.PutReward(this);
        }

        /// <summary>
        /// Tears the quest down without stopping it (it is neither complete nor rewarded).
        /// </summary>
        public void Destroy()
        {
            if (running)
                acts[active].Stop();
            running = false;
            Destroy(gameObject);
        }

        /// <summary>
        /// The active stage's number and its objectives' progress.
        /// </summary>
        public JsonObject Serialize()
        {
            JsonArray objectives = new JsonArray();
            if (active < acts.Length)
            {
                foreach (QuestLogic objective in acts[active].AllObjectives)
                    objectives.Add(objective.Serialize());
            }
            return new JsonObject { { "a", active }, { "o", objectives } };
        }

        public void Deserialize(JsonObject _data)
        {
            active = JSONHelper.Get<int>(_data, "a");
            Restored = _data != null;
            JsonArray objectives = JSONHelper.Get<JsonArray>(_data, "o");
            for (int i = 0; objectives != null && i < objectives.Count && active < acts.Length; i++)
                acts[active].AllObjectives[i].Deserialize((JsonObject)objectives[i]);
        }
    }
}
