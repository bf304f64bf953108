/*
 * Buttons are wired to handlers in Awake and never unwired. The close button closes the window.
 * The tourist, coins, experience and service time buttons call handlers that have empty bodies.
 */
using UnityEngine.UI;
using UnityEngine;
using Mimenia.SDK.GUI;

/// <summary>
/// Tourist shop upgrade window; only the close button does anything.
/// </summary>
public class UIUpgradeTouristShopInterface : WindowBase {
[SerializeField] private Button closeButton;
[SerializeField] private Button touristButton;
[SerializeField] private Button coinsButton;
[SerializeField] private Button expirienceButton;
[SerializeField] private Button serviceTimeButton;
	/// <summary>
	/// Listeners are attached once here, not in an open handler, so they persist across every open
	/// and close cycle.
	/// </summary>
	protected override void Awake () {
		closeButton.onClick.AddListener(CloseWindow);
		touristButton.onClick.AddListener(AddTourist);
		coinsButton.onClick.AddListener(AddCoins);
		expirienceButton.onClick.AddListener(AddExpirience);
		serviceTimeButton.onClick.AddListener(ReduceServiceTime);
		base.Awake();
	}
	

	void CloseWindow() {
		this.Close();
	}


	void AddTourist() {

	}


	void AddCoins() {

	}


	void AddExpirience() {

	}


	void ReduceServiceTime() {

	}
}
