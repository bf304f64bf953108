/*
 * The orders window for the board quests. TryOpen blocks opening on low level, a returning ship, a
 * busy ship, or a pending reward drop. OnOpen subscribes to quest changes, and OnClose undoes
 * this. The Load coroutine fills the order rows one at a time. It then selects an order, which
 * shows either the detail panel or the timer panel. Refresh reloads the list after a quest is
 * added or rejected. SelectOrder is also the entry point for row clicks and for the end of each
 * load.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

using Mimenia.SDK;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Quests;
using System.Collections.Generic;
using System;
using Mimenia.SDK.Tools;
using Mimenia.SDK.Items;
using Mimenia.SDK.Plugins;


public class UIOrdersInterface : WindowBase {
	/// <summary>
	/// Set in Awake, and read by UIOrderItem and UIOrderDetailPanel to reach this window.
	/// </summary>
	public static UIOrdersInterface Instance;
	[SerializeField] private Button closeButton;
	[SerializeField] private GUIList orderList;
	[SerializeField] private UIQuestProgressBar timerPanel;
	[SerializeField] public UIOrderDetailPanel detailPanel;

	private static QuestManagerBoard questManager { get { return Player.Current.BoardQuests; } }
	private static List<QuestInfo> questList {get {return questManager.ActiveQuests;}}


	private int selected = -1;
	public static event Action OnAllItemsLoad;

	protected override void Awake() {
		Instance = this;
		base.Awake();
	}

	/// <summary>
	/// The checks run in order, and the first one that fails decides the feedback shown. If the
	/// ship is still returning, a speed-up timer window opens in place of this one.
	/// </summary>
	protected override bool TryOpen() {
		var appearLevel = questManager.appearLevel;
		if (Player.Current.level < appearLevel) {
			SoaringText.instance.Init(appearLevel);
			return false;
		}
		if (FlyingShip.instance.ReturnTime > 0) {
			GUIManager.Instance.GetWindow<UITimer>().Init(FlyingShip.instance.ReturnTime, FlyingShip.instance.SpeedUp, "ship_spdup", gameObject: FlyingShip.instance.gameObject);
			return false;
		}
		if (!FlyingShip.instance.available) {
			SoaringText.instance.Init(Language.Get("flyingship_busy"));
			return false;
		}

		// A true result from DropPendingReward also blocks opening this time.
		if (questManager.DropPendingReward())
			return false;

		return true;
	}

	/// <summary>
	/// These subscriptions pair with the unsubscriptions in OnClose; without that pairing, each
	/// reopen would add another Refresh handler.
	/// </summary>
	public override void OnOpen() {
		questManager.OnQuestNew += Refresh;
		questManager.OnQuestReject += Refresh;
		closeButton.onClick.AddListener(()=>Close());
		StartCoroutine(Load(selected));
		base.OnOpen();
	}

	public override void OnClose() {
		questManager.OnQuestNew -= Refresh;
		questManager.OnQuestReject -= Refresh;
		closeButton.onClick.RemoveAllListeners();
		timerPanel.SetActive(false);
		detailPanel.SetActive(false);
		orderList.Clear();
		base.OnClose();
	}

	/// <summary>
	/// Clearing selected first stops SelectOrder's same-index guard from skipping the reload's
	/// selection. An index of -1, for a quest no longer in the list, falls back to CurrentOrder.
	/// </summary>
	public void Refresh(QuestInfo questInfo) {
		selected = -1;
		var index = questList.IndexOf(questInfo);
		StartCoroutine(Load(index));
	}

	void LoadAll() {
		isLoading = false;
		OnAllItemsLoad.Execute();
	}

	IEnumerator Load(int currentIndex) {
		isLoading = true;

		orderList.Clear();
		for (int i = 0; i < questList.Count; i++) {
			var item = (UIOrderItem)orderList.getElement(i);
			item.Set(questList.Get(i));
			// The delay spreads AnimationTime across the rows: for example, 1 s over 4 quests
			// waits 0.25 s per row. An empty list skips the loop, so no division runs.
			yield return new WaitForSeconds(AnimationTime / questList.Count);
		}

		LoadAll();

		SelectOrder(currentIndex);
	}

	/// <summary>
	/// Returns the index of the first quest that is both ready and out of time. If none qualifies,
	/// it returns 0.
	/// </summary>
	int CurrentOrder() {
		foreach (var order in questList) {
			if (order.ready && order.time <= 0) {
				return questList.IndexOf(order);
			}
		}
		return 0;
	}

	void SetAnimation(int index) {
		for (int i = 0; i < orderList.count; i++) {
			((UIOrderItem)orderList[i]).SetAnimation(i==index);
		}
	}

	public void SelectOrder(int index) {
		if (index < 0)
			index = CurrentOrder();
		
		// This returns only when the index is unchanged and also outside the list. An in-range
		// reselect still refreshes the panels.
		if (index == selected && !questList.IsInRange(index)) {
			return;
		}
		
		var currentQuest = questList.Get(index);

		// A null quest ends the call without changing selected.
		if (currentQuest == null) {
			return;
		}
		selected = index;
		// A quest with no time left shows its details; any other quest shows its countdown.
		if (currentQuest.time <= 0) {
			ShowDetail(currentQuest);
		} else {
			ShowTimer(currentQuest, index);
		}
		SetAnimation(index);
	}

	void ShowDetail(QuestInfo currentQuest) {
		timerPanel.SetActive(false);
		detailPanel.SetActive(true);
		detailPanel.Init(currentQuest);
	}

	void ShowTimer(QuestInfo currentQuest, int index) {
		timerPanel.SetActive(true);
		detailPanel.SetActive(false);
		timerPanel.Init(currentQuest, index);
	}
}
