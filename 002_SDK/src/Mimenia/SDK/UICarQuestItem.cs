/*
 * Fills one row of the delivery station's quest list from a car quest and wires its two buttons.
 * Take makes the quest the active one, and delete records it with the current game-clock time in
 * the deleted-quests map. Both then rebuild the whole window through UICarQuests.Refresh, which
 * calls Init again for every row.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Mimenia.SDK.Quests;
using Mimenia.SDK.Tools;

namespace Mimenia.SDK
{
    /// <summary>
    /// A quest in the delivery station's list: its name, items and reward; taken or deleted from
    /// here.
    /// </summary>
    public class UICarQuestItem : GUIItem
    {
        [SerializeField] private Text nameText;
        [SerializeField] private Text itemsText;
        [SerializeField] private Button takeButton;
        [SerializeField] private Button deleteButton;

        public void Init(CarQuestInfo _quest)
        {
            CBQuestManager manager = Player.Current.Quests;
            bool deleted = manager.DeletedCarQuestsManager.ContainsKey(_quest);
            // A quest in the deleted map still shows, marked, with both buttons hidden.
            nameText.text = _quest.Name.Localize() + (_quest.IsSpecialQuest ? " (special)" : string.Empty) + (deleted ? " (deleted)" : string.Empty);
            List<string> lines = new List<string>();
            foreach (OtherQuestTask task in _quest.tasks)
            {
                if (task != null)
                    lines.Add(task.Item.Count + " " + task.Item.name);
            }
            itemsText.text = string.Join(", ", lines.ToArray());

            // Taking is offered only while no car quest is active.
            takeButton.gameObject.SetActive(!deleted && manager.ActiveCarQuest == null);
            // Listeners are cleared first since Init can run again on the same row and would
            // otherwise stack handlers.
            takeButton.onClick.RemoveAllListeners();
            takeButton.onClick.AddListener(() =>
            {
                manager.ActiveCarQuest = _quest;
                UICarQuests.Instance.Refresh();
            });
            // The active quest cannot be deleted from its own row.
            deleteButton.gameObject.SetActive(!deleted && _quest != manager.ActiveCarQuest);
            deleteButton.onClick.RemoveAllListeners();
            deleteButton.onClick.AddListener(() =>
            {
                manager.DeletedCarQuestsManager.Add(_quest, Clocks.time);
                UICarQuests.Instance.Refresh();
            });
        }
    }
}
