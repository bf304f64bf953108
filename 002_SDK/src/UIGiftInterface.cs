/*
 * Static Show fetches the single UIGiftInterface window from GUIManager and hands it a gift list;
 * Set opens that window first and then stores the list.
 */
using Mimenia.SDK.GUI;
using System.Collections.Generic;
using UnityEngine;

using Mimenia.SDK.Items;

public class UIGiftInterface : WindowBase {

	[SerializeField] private Animator giftAnim;
	[SerializeField] private GUIList items;

	protected IList<Item> gifts;

	private void Set(IList<Item> gifts) {
		this.Open();
		this.gifts = gifts;
	}

	public static void Show(IList<Item> gifts) {
		GUIManager.Instance.GetWindow<UIGiftInterface>().Set(gifts);
	}
}
