using System;
using System.Collections.Generic;
using UnityEngine;
using Mimenia.SDK.Entities;

namespace Mimenia.SDK.Quests
{
    /// <summary>
    /// A player's set of orders (QuestInfo), bound to an entity of the town, kept in the save.
    /// </summary>
    public class QuestManagerBasic : PlayerStored
    {
        /// <summary>
        /// Player level at which these quests appear.
        /// </summary>
        public int appearLevel;
        public bool hideQuests;

        /// <summary>
        /// Name of the entity the quests are bound to.
        /// </summary>
        [SerializeField] private string target;

        readonly List<QuestInfo> activeQuests = new List<QuestInfo>();

        /// <summary>
        /// The quests or their states changed.
        /// </summary>
        public event Action OnUpdate;

        public List<QuestInfo> ActiveQuests { get { return activeQuests; } }

        /// <summary>
        /// An activity of that type finished: the current player's quests may have changed.
        /// </summary>
        public static void OnCompleteQuestType(QuestType type)
        {
            foreach (QuestManagerBasic manager in Player.Current.GetComponents<QuestManagerBasic>())
                manager.OnUpdate.Execute();
        }

        /// <summary>
        /// Tells OnUpdate that the quests or their states changed.
        /// </summary>
        protected void RaiseUpdate()
        {
            OnUpdate.Execute();
        }

        public EntityBase GetTarget()
        {
            return Player.Entities.GetEntity(target);
        }

        /// <summary>
        /// [{"t": time, "r": ready, "s": state, "k": [[id, count], …] tasks, "w": […] rewards}, …]
        /// </summary>
        public override JsonObject Serialize()
        {
            JsonArray quests = new JsonArray();
            foreach (QuestInfo quest in activeQuests)
            {
                quests.Add(new JsonObject { { "t", quest.time }, { "r", quest.ready }, { "s", (int)quest.state },
                    { "k", Save(quest.tasks) }, { "w", Save(quest.rewards) } });
            }
            return new JsonObject { { "q", quests } };
        }

        public override void Deserialize(JsonObject _data)
        {
            activeQuests.Clear();
            foreach (JsonObject data in JSONHelper.Get<JsonArray>(_data, "q") ?? new JsonArray())
            {
                activeQuests.Add(new QuestInfo
                {
                    time = JSONHelper.Get<long>(data, "t"),
                    ready = JSONHelper.Get<bool>(data, "r"),
                    state = (QuestState)JSONHelper.Get<int>(data, "s"),
                    tasks = Load(JSONHelper.Get<JsonArray>(data, "k")),
                    rewards = Load(JSONHelper.Get<JsonArray>(data, "w"))
                });
            }
            OnUpdate.Execute();
        }

        static JsonArray Save(List<QuestTask> _tasks)
        {
            JsonArray list = new JsonArray();
            foreach (QuestTask task in _tasks ?? new List<QuestTask>())
                list.Add(new JsonArray { task.itemID, task.itemCount });
            return list;
        }

        static List<QuestTask> Load(JsonArray _list)
        {
            List<QuestTask> tasks = new List<QuestTask>();
            foreach (JsonArray task in _list ?? new JsonArray())
                tasks.Add(new QuestTask { itemID = task[0].Cast(0), itemCount = task[1].Cast(0) });
            return tasks;
        }
    }
}
