using UnityEngine.UI;
using UnityEngine;
using Mimenia.SDK.GUI;

/// <summary>
/// Hotel upgrade window: close button closes it, upgrade button does nothing.
/// </summary>
public class UIUpgradeHotelInterface : WindowBase {
[SerializeField] private Button closeButton;
[SerializeField] private Button upgradeButton;

	/// <summary>
	/// Listeners are added once at Awake, so reopening does not stack them.
	/// </summary>
	protected override void Awake () {
		closeButton.onClick.AddListener(CloseWindow);
		upgradeButton.onClick.AddListener(UpgradeHotel);
		base.Awake();
	}


	void CloseWindow() {
		this.Close();
	}


	void UpgradeHotel() {

	}
}
