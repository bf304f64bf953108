/*
 * Shows the countdown for an order that is still waiting. Init records the remaining wait as the
 * bar's full range. A coroutine then updates the time text, the slider, and the gem speed-up price
 * once per second. The speed-up button pays the current price in gems and asks the board quest
 * manager to finish that quest.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections;
using Mimenia.SDK.Quests;
using System.Collections.Generic;
using Mimenia.SDK.Tools;
using Mimenia.SDK.Items;

using Mimenia.SDK.Plugins;
using Mimenia.SDK;

public class UIQuestProgressBar : MonoBehaviour {
	[SerializeField] private Text timeText;
	[SerializeField] private Text priceText;
	[SerializeField] private ExpSlider slider;
	[SerializeField] private Button speedUpButton;
	QuestInfo questInfo;
	float max = 0f;
	long delta;
	int myIndex = -1;

	public void Init(QuestInfo questInfo, int index) {
		this.questInfo = questInfo;
		myIndex = index;
		// Clamped to at least 1 so the slider division never divides by zero. For example, a quest
		// due in 120 s sets max to 120. After 30 s, delta is 90, so the slider reads (120-90)/120
		// = 0.25.
		max = Mathf.Max(1f, questInfo.time - Clocks.time);
		SetProgress(questInfo.time);
		speedUpButton.onClick.RemoveAllListeners();
		speedUpButton.onClick.AddListener(SpeedUp);
		// Stopping by name before starting keeps a re-Init from running two update loops.
		StopCoroutine("UpdateProgress");
		StartCoroutine("UpdateProgress");
	}

	void SpeedUp() {
		// The price is worked out when the button is clicked, so it matches the remaining time at
		// that moment.
		var price = new Item(Player.Current.Items.Gems.id, GamePricing.SpeedUpPrice(QuestType.ORDER, questInfo.time));
		Payment.Pay(price, StatisticTag.SPEEDUPORDER, () => {
			Player.Current.BoardQuests.SpeedUpQuest(questInfo, myIndex);
		}, gameObject: FlyingShip.instance.gameObject);
	}

	void SetProgress(long _seconds) {
		delta = _seconds - Clocks.time;
		timeText.text = Clocks.SecToTime(delta);
		// The bar fills over the wait left when it was shown.
		slider.value = (max - delta)/max;
		if (questInfo != null)
			priceText.text = GamePricing.SpeedUpPrice(QuestType.ORDER, questInfo.time).ToString();
	}

	IEnumerator UpdateProgress() {
		// The loop ends once delta reaches zero or below, so the display freezes at the last
		// value.
		while (delta > 0) {
			yield return new WaitForSeconds(1);
			SetProgress(questInfo.time);
		}
	}

	public void SetActive(bool v) {
		gameObject.SetActive(v);
	}
}
