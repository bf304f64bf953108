using UnityEngine.UI;
using UnityEngine;
using Mimenia.SDK.GUI;


/// <summary>
/// Hotel window: close button closes it, upgrade button does nothing.
/// </summary>
public class UIHotelInterface : WindowBase {
[SerializeField] private Button closeButton;
[SerializeField] private Button upgradeButton;

	/// <summary>
	/// Listeners are added once here, not on each open, so they are never duplicated.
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
