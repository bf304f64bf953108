using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Items;
using Mimenia.SDK.Plugins;
using Mimenia.SDK.Quests;

namespace Mimenia.SDK
{
    /// <summary>
    /// The delivery station's window: its quests (new ones drawn while there are fewer than the
    /// level gives), the one taken, which is sent once its items are paid, and the time before a
    /// deleted quest comes back.
    /// </summary>
    public class UICarQuests : WindowBase
    {
        /// <summary>
        /// The window, open or not.
        /// </summary>
        public static UICarQuests Instance { get { return GUIManager.Instance.GetWindow<UICarQuests>(); } }

        public DeliveryTimer deliveryTimer;

        [SerializeField] private GUIList quests;
        [SerializeField] private Text activeText;
        [SerializeField] private Button sendButton;
        [SerializeField] private Button closeButton;

        protected override void Awake()
        {
            base.Awake();
            sendButton.onClick.AddListener(Send);
            closeButton.onClick.AddListener(Close);
        }

        public override void OnOpen()
        {
            Refresh();
        }

        public void Refresh()
        {
            CBQuestManager manager = Player.Current.Quests;
            if (manager.CarQuests.Count < manager.GetCarQuestsCount())
            {
                // The quests there stay; new ones fill the places short of the level's count, their
                // names drawn from those that no quest there has.
                manager.EnabledNames.Clear();
                for (int i = 1; i <= manager.DeliveryQuestNamesCount; i++)
                    manager.EnabledNames.Add("quest_name" + i);
                foreach (CarQuestInfo kept in manager.CarQuests)
                    manager.EnabledNames.Remove(kept.Name);
                while (manager.CarQuests.Count < manager.GetCarQuestsCount())
                    manager.CarQuests.Add(manager.GenerateCarQuestInfo(true));
            }
            quests.Clear();
            for (int i = 0; i < manager.CarQuests.Count; i++)
            {
                UICarQuestItem item = (UICarQuestItem)quests.getElement(i);
                item.name = "quest" + i;
                item.Init(manager.CarQuests[i]);
            }
            activeText.text = manager.ActiveCarQuest != null ? manager.ActiveCarQuest.Name.Localize() : string.Empty;
            sendButton.gameObject.SetActive(manager.ActiveCarQuest != null);
            deliveryTimer.gameObject.SetActive(manager.DeletedCarQuestsManager.Count > 0);
            DeliveryStation.Instance.CheckQuestReady();
        }

        /// <summary>
        /// Sends the taken quest: its items are paid (the missing ones offered for gems), then its
        /// rewards are given.
        /// </summary>
        void Send()
        {
            CarQuestInfo quest = Player.Current.Quests.ActiveCarQuest;
            List<Item> items = new List<Item>();
            foreach (OtherQuestTask task in quest.tasks)
            {
                if (task != null)
                    items.Add(task.Item);
            }
            Payment.Pay(items, StatisticTag.COMPLETEORDER, () => Delivered(quest), null, gameObject);
        }

        void Delivered(CarQuestInfo _quest)
        {
            CBQuestManager manager = Player.Current.Quests;
            foreach (Item[] reward in _quest.rewards)
                Player.Current.Items.AddItems(new List<Item>(reward), gameObject, StatisticTag.QUEST);
            manager.CarQuests.Remove(_quest);
            manager.ActiveCarQuest = null;
            manager.EndCarQuest();
            Refresh();
        }
    }
}
