/*
 * One row in the order list. Set switches between an active fold, which shows a ready check mark
 * and rewards, and an inactive fold. A click forwards the row's index to
 * UIOrdersInterface.SelectOrder.
 */
using Mimenia.SDK.Quests;
using UnityEngine;
using UnityEngine.EventSystems;

public class UIOrderItem : GUIItem, IPointerClickHandler {
	[SerializeField] private GameObject activeFold;
	[SerializeField] private GameObject inactiveFold;
	[SerializeField] private GameObject checkMark;
	[SerializeField] private GUIList rewardList;
	[SerializeField] private Animation anim;

	public void Set(QuestInfo quest, string title = "") {
		// A null quest or a positive time falls to the inactive fold, and the rewards are left
		// untouched.
		bool active = quest != null && quest.time <= 0;
		activeFold.SetActive(active);
		inactiveFold.SetActive(!active);
		if (active) {
			checkMark.SetActive(quest.ready);
			rewardList.Clear();

			int i = 0;
			foreach (var reward in quest.rewards) {
				var item = (ItemPrefab)rewardList.getElement(i++);
				item.Init(reward.itemID, reward.itemCount.ToString());
			}
		}
	}

	public void OnPointerClick(PointerEventData eventData) {
		// index is the row position inherited from GUIItem; it matches the quest's position in the
		// active quest list.
		UIOrdersInterface.Instance.SelectOrder(index);
	}

	public void SetAnimation(bool active) {
		anim.Play(active ? "OrderListPlay" : "OrderListStop");
	}
}
