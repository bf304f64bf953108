using UnityEngine;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Quests;

namespace Mimenia.SDK
{
    /// <summary>
    /// The delivery station of the town: repaired once (paying its items), then a tap opens its
    /// quests (UICarQuests). It brings deleted quests back when their time is up.
    /// </summary>
    public class DeliveryStation : MonoBehaviour, IClickable
    {
        public static DeliveryStation Instance;

        [SerializeField] private GameObject brokenView;
        [SerializeField] private GameObject repairedView;
        [SerializeField] private GameObject questReady;

        Coroutine deletedQuests;

        void Awake()
        {
            Instance = this;
        }

        void Start()
        {
            Player.Current.Quests.OnQuestEnabled += OnQuestEnabled;
            Init(Player.Current.Quests.DeliveryRepaired);
        }

        public void OnTap()
        {
            CBQuestManager quests = Player.Current.Quests;
            if (quests.DeliveryRepaired)
                GUIManager.Instance.OpenWindow<UICarQuests>();
            else if (quests.CarUnlocked)
                quests.TryRepairDelivery();
            else
                SoaringText.instance.Init(quests.CarUnlockedLevel);
        }

        /// <summary>
        /// Shows the station broken or repaired; a repaired one starts bringing deleted quests
        /// back.
        /// </summary>
        public void Init(bool repaired)
        {
            brokenView.SetActive(!repaired);
            repairedView.SetActive(repaired);
            if (repaired && deletedQuests == null)
                deletedQuests = StartCoroutine(Player.Current.Quests.UpdateDeletedQuest());
            CheckQuestReady();
        }

        /// <summary>
        /// The sign shows while a quest can be taken (one of those drawn is not deleted).
        /// </summary>
        public void CheckQuestReady()
        {
            CBQuestManager quests = Player.Current.Quests;
            questReady.SetActive(quests.DeliveryRepaired && quests.CarQuests.Count > quests.DeletedCarQuestsManager.Count);
        }

        /// <summary>
        /// A deleted quest's time is up: it can be taken again.
        /// </summary>
        void OnQuestEnabled(CarQuestInfo _quest)
        {
            Player.Current.Quests.DeletedCarQuestsManager.Remove(_quest);
            if (UICarQuests.Instance.IsOpened)
                UICarQuests.Instance.Refresh();
        }
    }
}
