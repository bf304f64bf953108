using System.Collections.Generic;
using Mimenia.SDK.Items;
using UnityEngine;

namespace Mimenia.SDK.Quests
{
    /// <summary>
    /// The train's (the camelcade's) quests, at the railway.
    /// </summary>
    public class QuestManagerCamelcade : QuestManagerBasic
    {
        /// <summary>
        /// A quest of up to <paramref name="count"/> tasks, by the formulas of the generator's
        /// category: the order's price (PF) and size (SF), its positions, each asked item's count
        /// (of a different item the player can produce) and the task's currency rewards, with, by
        /// the drop probability, one of the generator's reward items.
        /// </summary>
        public OtherQuestInfo GenerateQuestMulti(TaskData generator, int count)
        {
            TaskDatabase.CategorySettings settings = TaskDatabase.instance.Settings.Find(s => s.Category == generator.Category);
            Dictionary<string, float> args = new Dictionary<string, float> { { "L", Player.level }, { "R", Random.Range(0f, 1f) } };
            args["PF"] = settings.TaskPrice.Evaluate(args);
            args["SF"] = settings.TaskSize.Evaluate(args);
            args["P"] = args["PF"];
            float drop = settings.ItemDropProbability.Evaluate(args);

            List<ItemData> candidates = ItemDatabase.instance.entries.ConvertAll(e => (ItemData)e).FindAll(i => !i.Weightless && i.CanBeProduced(Player));
            OtherQuestTask[] tasks = new OtherQuestTask[Mathf.Min(Mathf.Min(count, (int)settings.TaskPositionsMax.Evaluate(args)), candidates.Count)];
            OtherQuestInfo quest = new OtherQuestInfo(tasks);
            List<ItemData> drops = generator.RewardList.GetItems();
            for (int i = 0; i < tasks.Length; i++)
            {
                ItemData item = candidates[Random.Range(0, candidates.Count)];
                candidates.Remove(item);
                args["P"] = item.BasicPrice;
                args["E"] = item.ExpOnUse;
                args["l"] = item.Level;
                args["S"] = args["SF"] / tasks.Length;
                args["C"] = Mathf.Max(1, Mathf.RoundToInt(settings.TaskItemCount.Evaluate(args)));

                List<Item> rewards = settings.CurrencyRewards.ConvertAll(r => new Item(r.Type.id, Mathf.RoundToInt(r.PriceFormula.Evaluate(args))));
                if (drops.Count > 0 && Random.Range(0f, 1f) < drop)
                    rewards.Add(new Item(drops[Random.Range(0, drops.Count)].id, Mathf.RoundToInt(settings.RewardItemCount.Evaluate(args))));
                tasks[i] = new OtherQuestTask(quest, new Item(item.id, (int)args["C"]), rewards.ToArray());
            }
            return quest;
        }
    }
}
