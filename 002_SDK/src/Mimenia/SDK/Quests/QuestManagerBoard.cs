using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Mimenia.SDK.Items;
using Mimenia.SDK.Plugins;
using Mimenia.SDK.Tools;

namespace Mimenia.SDK.Quests
{
    /// <summary>
    /// The flying ship's order board: a few orders made from the ORDER tasks' formulas. An order
    /// sent is complete while the ship carries it, and its reward comes with the ship; a new order
    /// then waits in its place.
    /// </summary>
    public class QuestManagerBoard : QuestManagerBasic
    {
        [SerializeField] private int ordersCount = 3;

        /// <summary>
        /// Seconds a new order waits before it can be sent.
        /// </summary>
        [SerializeField] private long newOrderTime = 60;

        /// <summary>
        /// An order can be sent now (its wait is over).
        /// </summary>
        public event Action<QuestInfo> OnQuestNew;
        public event Action<QuestInfo> OnQuestReject;

        /// <summary>
        /// The ship is home and can take an order.
        /// </summary>
        public bool isReady { get { return FlyingShip.instance.available; } }

        /// <summary>
        /// The orders, and the ship's return time ("ship") while it is out.
        /// </summary>
        public override JsonObject Serialize()
        {
            JsonObject save = base.Serialize();
            save["ship"] = FlyingShip.instance.ReturnTime;
            return save;
        }

        /// <summary>
        /// A trip still under way puts the ship away, back for the time left.
        /// </summary>
        public override void Deserialize(JsonObject _data)
        {
            base.Deserialize(_data);
            while (ActiveQuests.Count < ordersCount)
                ActiveQuests.Add(NewOrder(0));
            RaiseUpdate();
            long back = _data.Get<long>("ship", -1);
            if (back > Clocks.time)
                FlyingShip.instance.Away(back);
        }

        /// <summary>
        /// Marks the orders whose items the player holds, and lets those whose wait is over be
        /// sent.
        /// </summary>
        void Update()
        {
            foreach (QuestInfo order in ActiveQuests)
            {
                bool ready = order.tasks.All(t => Player.Items.ItemCount(t.itemID) >= t.itemCount);
                if (ready != order.ready)
                {
                    order.ready = ready;
                    RaiseUpdate();
                }
                if (order.time > 0 && order.time <= Clocks.time)
                {
                    order.time = 0;
                    OnQuestNew.Execute(order);
                }
            }
        }

        public void forceReject(QuestInfo quest)
        {
            Replace(quest);
            OnQuestReject.Execute(quest);
        }

        /// <summary>
        /// The order is paid for and leaves with the ship.
        /// </summary>
        public void complete(QuestInfo quest)
        {
            quest.state = QuestState.Complete;
            OnCompleteQuestType(QuestType.ORDER);
        }

        /// <summary>
        /// Hands out the rewards of the orders the ship has carried, each replaced by a new one;
        /// false when there were none.
        /// </summary>
        public bool DropPendingReward()
        {
            QuestInfo[] done = ActiveQuests.FindAll(q => q.state == QuestState.Complete).ToArray();
            foreach (QuestInfo quest in done)
            {
                Player.Items.AddItems(quest.rewards.Select(r => new Item(r.itemID, r.itemCount)).ToList(), FlyingShip.instance.gameObject,
                    StatisticTag.COMPLETEORDER, ProcessMethod.NoCheck);
                Replace(quest);
            }
            return done.Length > 0;
        }

        public void SpeedUpQuest(QuestInfo quest, int index)
        {
            quest.time = 0;
            OnQuestNew.Execute(quest);
        }

        /// <summary>
        /// The ship is back: what it brought is handed out.
        /// </summary>
        public void ShowSafe()
        {
            DropPendingReward();
        }

        void Replace(QuestInfo _quest)
        {
            ActiveQuests[ActiveQuests.IndexOf(_quest)] = NewOrder(Clocks.time + newOrderTime);
            RaiseUpdate();
        }

        /// <summary>
        /// An order waiting until that time (0: none), by the ORDER category's formulas: one to
        /// TaskPositionsMax kinds of the items the player can produce, each as many as
        /// TaskItemCount gives, rewarded by the currency formulas.
        /// </summary>
        QuestInfo NewOrder(long _time)
        {
            TaskDatabase.CategorySettings settings = TaskDatabase.instance.Settings.Find(s => s.Category == QuestType.ORDER);
            Dictionary<string, float> args = new Dictionary<string, float> { { "L", Player.level }, { "R", UnityEngine.Random.Range(0f, 1f) }, { "S", 1 } };
            args["PF"] = settings.TaskPrice.Evaluate(args);
            args["SF"] = settings.TaskSize.Evaluate(args);
            List<ItemData> items = DataManager.items.entries.Cast<ItemData>().Where(i => !i.Weightless && i.CanBeProduced(Player)).ToList();
            QuestInfo order = new QuestInfo { time = _time, tasks = new List<QuestTask>(), rewards = new List<QuestTask>() };
            for (int i = UnityEngine.Random.Range(1, (int)settings.TaskPositionsMax.Evaluate(args) + 1); i > 0 && items.Count > 0; i--)
            {
                ItemData item = items[UnityEngine.Random.Range(0, items.Count)];
                items.Remove(item);
                args["P"] = item.BasicPrice;
                args["l"] = item.Level;
                args["E"] = item.ExpOnUse;
                args["C"] = Mathf.Max(1, Mathf.RoundToInt(settings.TaskItemCount.Evaluate(args)));
                order.tasks.Add(new QuestTask { itemID = item.id, itemCount = (int)args["C"] });
                foreach (TaskDatabase.CurrencyReward currency in settings.CurrencyRewards)
                {
                    QuestTask reward = order.rewards.Find(r => r.itemID == currency.Type.id);
                    if (reward == null)
                        order.rewards.Add(reward = new QuestTask { itemID = currency.Type.id });
                    reward.itemCount += (int)currency.PriceFormula.Evaluate(args);
                }
            }
            return order;
        }
    }
}
