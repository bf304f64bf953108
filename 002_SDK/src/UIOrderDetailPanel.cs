/*
 * Shows the details of one order quest and lets the player either fulfil it or drop it.
 * UIOrdersInterface calls SetActive and then Init on this panel. Init fills the reward list, and
 * it fills the needs list with owned and required counts. Send gathers the quest's task items into
 * a list and pays for them. On payment it completes the quest and dispatches the FlyingShip.
 * Delete rejects the quest through the board quest manager.
 */
using Mimenia.SDK;
using Mimenia.SDK.Quests;
using UnityEngine.UI;
using UnityEngine;
using Mimenia.SDK.Items;
using System.Collections.Generic;
using Mimenia.SDK.Plugins;

public class UIOrderDetailPanel : MonoBehaviour {

	[SerializeField] private Text title;
	[SerializeField] private GUIList rewardList;
	[SerializeField] private GUIList needList;
	[SerializeField] public Button sendButton;
	[SerializeField] private Button deleteButton;

	private QuestInfo _currentQuest;
	/// <summary>
	/// Read on each use, so it always refers to whichever player is current at that moment.
	/// </summary>
	private QuestManagerBoard questManager { get { return Player.Current.BoardQuests; } }

	/// <summary>
	/// Listeners are removed on every call and re-added only when showing, so repeated activation
	/// never stacks duplicate Send or Delete handlers.
	/// </summary>
	public void SetActive(bool v) {
		gameObject.SetActive(v);
		sendButton.onClick.RemoveAllListeners();
		deleteButton.onClick.RemoveAllListeners();
		if (v) {
			sendButton.onClick.AddListener(Send);
			deleteButton.onClick.AddListener(Delete);
		}
	}

	void Delete() {
		questManager.forceReject(_currentQuest);
	}

	void Send() {
		// A busy manager only shows a floating message; nothing is paid and the orders window
		// stays open.
		if (!questManager.isReady) {
			SoaringText.instance.Init(Language.Get("flyingship_busy"));
			return;
		}

		// One Item per task, so a quest needing 3 of item A and 2 of item B yields two entries.
		var needs = new List<Item>();
		foreach (var item in _currentQuest.tasks) {
			needs.Add(new Item(item.itemID, item.itemCount));
		}
		Payment.Pay(needs, StatisticTag.COMPLETEORDER, () => {
			questManager.complete(_currentQuest);
			FlyingShip.instance.Send();
		}, gameObject: FlyingShip.instance.gameObject);
		// The window closes right after the payment request, without waiting for the callback to
		// fire.
		UIOrdersInterface.Instance.Close();
	}

	public void Init(QuestInfo currentQuest) {
		_currentQuest = currentQuest;
		title.text = "order_details".Localize();
		rewardList.Clear();
		for (var i = 0; i < currentQuest.rewards.Count; i++) {
			var reward = currentQuest.rewards[i];
			var rewardButton = (ItemPrefab)rewardList.getElement(i);
			rewardButton.Init(reward.itemID, reward.itemCount.ToString());
		}
		needList.Clear();
		for (var i = 0; i < currentQuest.tasks.Count; i++) {
			var task = currentQuest.tasks[i];
			// The lookup uses the task's item ID only to fetch the icon; the owned count comes
			// from the player's inventory.
			var data = DataManager.items[task.itemID];
			((UIOrderTaskItem)needList.getElement(i))
			.Set(i, task.itemID, Player.Current.Items.ItemCount(task.itemID), task.itemCount, data.icon);
		}
	}
}
