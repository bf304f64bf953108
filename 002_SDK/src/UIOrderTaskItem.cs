/*
 * One required item in an order's needs list. It shows the owned and required counts, colored good
 * or bad. When enough items are owned, a check mark scales in with a delay staggered by row.
 */
using UnityEngine.UI;
using UnityEngine;

using Mimenia.SDK.Items;

public class UIOrderTaskItem : ClickableItemPrefab {
[SerializeField] private TweenScale checkMarkScaleTweener;
	// Use this for initialization
	void Awake () {
		checkMarkScaleTweener.duration = 0.4f;
		checkMarkScaleTweener.method = UITweener.Method.Linear;
	}

	public void Set(int index, int id, int availableAmount, int requiredAmount, Sprite icon) {
		// Equal counts count as enough, so 5 owned against 5 required shows the check mark.
		bool allItemsEnough = availableAmount >= requiredAmount;
		myId = id;
		image.sprite = icon;
		countText.text = string.Format("{0}/{1}", availableAmount, requiredAmount);
		countText.color = allItemsEnough ? GoodColor : BadColor;
		checkMarkScaleTweener.gameObject.SetActive(allItemsEnough);
		if (allItemsEnough) {
			// The delay staggers rows: index 0 starts at 0.15 s, and index 2 starts at 0.35 s.
			checkMarkScaleTweener.delay = 0.15f + index * 0.1f;
			checkMarkScaleTweener.ResetToBeginning();
			checkMarkScaleTweener.PlayForward();
		}

		showHint = true;
	}
}
