/*
 * The tourist boat window. OnOpen wires close, upgrade, and speed-up buttons, fills the capacity
 * and level texts, and starts a per-frame coroutine. That coroutine refreshes the ship time and
 * the gem price, and closes the window once the price reaches zero. OnClose removes all three
 * buttons' listeners, so each open starts with fresh handlers. Upgrading passes the repair item
 * list to UIDefaultNeedItem, with a callback that tries the upgrade.
 */
using UnityEngine.UI;
using UnityEngine;

using Mimenia.SDK.GUI;
using Mimenia.SDK;

using System.Collections;
using Mimenia.SDK.Quests;
using Mimenia.SDK.Items;

using Mimenia.SDK.Plugins;


public class UITouristBoatInterface : WindowBase {
	[SerializeField] private Button closeButton;
	[SerializeField] private Button upgradeButton;
	[SerializeField] private Button couseNowButton;
	[SerializeField] private Text timeText;
	[SerializeField] private Text countText;
	[SerializeField] private Text priceText;
	[SerializeField] private Text levelText;

	public void ShowWindow() {
		Open();
	}

	public static void Show() {
		GUIManager.Instance.GetWindow<UITouristBoatInterface>().ShowWindow();
	}

	/// <summary>
	/// It yields null, so it updates every frame.
	/// </summary>
	IEnumerator UpdateTime() {
		var manager = Player.Current.Quests;
		while (true) {
			timeText.text = manager.GetShipTime();
			var price = GamePricing.SpeedUpPrice(manager.AbsShipTimer);
			priceText.text = price.ToString();
			if (price <= 0) {
				Close();
			}
			yield return null;
		}
	}

	public override void OnOpen() {
		closeButton.onClick.AddListener(()=>Close());
		// At the maximum level the upgrade button is hidden and gets no listener.
		if (Player.Current.Quests.currentShipLevel < Player.Current.Quests.ShipMaxLevel) {
			upgradeButton.onClick.AddListener(UpgradeWharf);
			upgradeButton.gameObject.SetActive(true);
		} else {
			upgradeButton.gameObject.SetActive(false);
		}
		// The lambda reads the ship timer when clicked, so the price paid matches the time at that
		// click.
		couseNowButton.onClick.AddListener(()=>Payment.
		    Pay(new Item(Player.Current.Items.Gems.id,
		    GamePricing.SpeedUpPrice(Player.Current.Quests.AbsShipTimer)),
		    StatisticTag.SPEEDUP, CouseBoatNow, gameObject:Steamship.instance.gameObject));
		countText.text = string.Format(Language.Get("current_boat_capacity"), Player.Current.Quests.currentShipCapacity.ToString());
		levelText.text = 
			string.Format(Language.Get("boat_level"), Player.Current.Quests.currentShipLevel.ToString());
		StartCoroutine(UpdateTime());
		base.OnOpen();
	}

	public override void OnClose() {
		closeButton.onClick.RemoveAllListeners();
		upgradeButton.onClick.RemoveAllListeners();
		couseNowButton.onClick.RemoveAllListeners();
		base.OnClose();
	}

	/// <summary>
	/// This window closes right after handing control to UIDefaultNeedItem. The upgrade itself runs
	/// later, in that window's callback.
	/// </summary>
	void UpgradeWharf() {
		GUIManager.Instance.GetWindow<UIDefaultNeedItem>().
			Set(Player.Current.Quests.ShipRepairItems, 
		    () => {
			Player.Current.Quests.TryUpgradeShip();
		}, null, "shipUpgradeTitle", "shipUpgradeText", StatisticTag.SLOTBUY, Steamship.instance.gameObject);
		Close();
	}

	/// <summary>
	/// Runs only as the payment's success callback.
	/// </summary>
	void CouseBoatNow() {
		Player.Current.Quests.SpeedUpShip();
		Close();
	}
}
