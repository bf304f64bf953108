using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Mimenia.SDK.Items;

namespace Mimenia.SDK
{
    /// <summary>
    /// The quest notice: a new quest waiting to begin (tap to begin it), and a finished stage whose
    /// reward waits (tap to take it; refused while the storage is full).
    /// </summary>
    public class UIQuestNotification : MonoBehaviour
    {
        public static UIQuestNotification Instance;

        [SerializeField] private Text questText;
        [SerializeField] private Button beginButton;
        [SerializeField] private Text rewardText;
        [SerializeField] private Button claimButton;

        QuestData quest;

        /// <summary>
        /// The new quest shown.
        /// </summary>
        public QuestData Quest { get { return quest; } }

        void Awake()
        {
            Instance = this;
            beginButton.onClick.AddListener(Begin);
            claimButton.onClick.AddListener(Claim);
            CBQuestManager.OnQuestPending += OnQuest;
            CBQuestManager.OnQuestWaitForClaim += OnQuest;
            CBQuestManager.OnQuestBegin += OnOrder;
            CBQuestManager.OnQuestComplete += OnOrder;
            CBQuestManager.OnQuestClaimed += OnClaimed;
            Refresh();
        }

        void OnDestroy()
        {
            CBQuestManager.OnQuestPending -= OnQuest;
            CBQuestManager.OnQuestWaitForClaim -= OnQuest;
            CBQuestManager.OnQuestBegin -= OnOrder;
            CBQuestManager.OnQuestComplete -= OnOrder;
            CBQuestManager.OnQuestClaimed -= OnClaimed;
        }

        void OnQuest(QuestData _quest)
        {
            Refresh();
        }

        void OnOrder(QuestActionsOrder _order)
        {
            Refresh();
        }

        void OnClaimed(QuestData _quest, List<Item> _reward)
        {
            Refresh();
        }

        void Begin()
        {
            Player.Current.Quests.QuestPendingBegin();
            Refresh();
        }

        void Claim()
        {
            CBQuestManager quests = Player.Current.Quests;
            if (!quests.GetReward(quests.GetRewardsPending().First(null)))
                UIExtendStorageInterface.Show();
            Refresh();
        }

        /// <summary>
        /// Shows the quest waiting to begin and the first reward waiting to be taken.
        /// </summary>
        void Refresh()
        {
            CBQuestManager quests = Player.Current != null ? Player.Current.Quests : null;
            quest = quests != null ? quests.QuestPending : null;
            QuestActionsOrder done = quests != null ? quests.GetRewardsPending().First(null) : null;
            questText.text = quest != null ? quest.name : string.Empty;
            beginButton.gameObject.SetActive(quest != null);
            rewardText.text = done != null ? done.OwnerQuest.name : string.Empty;
            claimButton.gameObject.SetActive(done != null);
        }
    }
}
