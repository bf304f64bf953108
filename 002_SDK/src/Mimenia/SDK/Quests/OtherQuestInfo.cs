using System.Collections.Generic;
using Mimenia.SDK.Items;

namespace Mimenia.SDK.Quests
{
    /// <summary>
    /// A delivery quest: its tasks (item lines), each with its reward group.
    /// </summary>
    public class OtherQuestInfo
    {
        public OtherQuestTask[] tasks;
        public List<Item[]> rewards = new List<Item[]>();

        public OtherQuestInfo() : this(new OtherQuestTask[0])
        {
        }

        /// <summary>
        /// The quest keeps the array: its tasks may be filled in afterwards.
        /// </summary>
        public OtherQuestInfo(OtherQuestTask[] tasks)
        {
            this.tasks = tasks;
        }

        /// <summary>
        /// Every task is done.
        /// </summary>
        public bool CheckTasksDone()
        {
            foreach (OtherQuestTask task in tasks)
            {
                if (task != null && task.State != OtherQuestState.unavailable)
                    return false;
            }
            return true;
        }

        public void SetTaskDone(OtherQuestTask task)
        {
            task.State = OtherQuestState.unavailable;
        }

        /// <summary>
        /// {"t": [{"i": item id, "c": count, "s": state, "r": [{"i": id, "c": count}, …]}, …]}
        /// </summary>
        public virtual JsonObject Serialize()
        {
            JsonArray list = new JsonArray();
            foreach (OtherQuestTask task in tasks)
            {
                if (task == null)
                    continue;
                JsonArray reward = new JsonArray();
                foreach (Item item in task.RewardItems)
                    reward.Add(Save(item));
                JsonObject data = Save(task.Item);
                data["r"] = reward;
                data["s"] = (int)task.State;
                list.Add(data);
            }
            return new JsonObject { { "t", list } };
        }

        /// <summary>
        /// Takes the tasks back from Serialize's data; null leaves none.
        /// </summary>
        public virtual void Deserialize(JsonObject data)
        {
            JsonArray list = JSONHelper.Get<JsonArray>(data, "t") ?? new JsonArray();
            tasks = new OtherQuestTask[list.Count];
            rewards.Clear();
            for (int i = 0; i < list.Count; i++)
            {
                JsonObject task = (JsonObject)list[i];
                JsonArray reward = JSONHelper.Get<JsonArray>(task, "r");
                Item[] items = new Item[reward.Count];
                for (int j = 0; j < items.Length; j++)
                    items[j] = Load((JsonObject)reward[j]);
                tasks[i] = new OtherQuestTask(this, Load(task), items);
                tasks[i].State = (OtherQuestState)JSONHelper.Get<int>(task, "s");
            }
        }

        static JsonObject Save(Item _item)
        {
            return new JsonObject { { "i", _item.id }, { "c", _item.Count } };
        }

        static Item Load(JsonObject _data)
        {
            return new Item(JSONHelper.Get<int>(_data, "i"), JSONHelper.Get<int>(_data, "c"));
        }
    }
}
