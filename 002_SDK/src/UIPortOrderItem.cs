/*
 * One slot in a port order grid with three looks. In the open look, the check mark grows in. In
 * the done look, the icon, label, and list are hidden and the top fades in. In the pending look,
 * both tweens play in reverse.
 */
using UnityEngine.UI;
using UnityEngine;

public class UIPortOrderItem : GUIItem {
	[SerializeField] private Button button;
	[SerializeField] private Text label;
	[SerializeField] private Image icon;
	[SerializeField] private Image box;
	[SerializeField] private Image top;
	[SerializeField] private Image list;
	[SerializeField] private TweenAlpha topAlphaTweener;
	[SerializeField] private TweenScale checkMarkScaleTweener;

	/// <summary>
	/// Set replaces this field, and the button listener reads it on each click, so a later Set
	/// changes the target without re-wiring the button.
	/// </summary>
	private System.Action<int, UIPortOrderItem> onClick;

	// Use this for initialization
	void Awake() {
		button.onClick.AddListener(() => {
			if (onClick!=null)
				onClick(index, this);
		});
		checkMarkScaleTweener.duration = 0.2f;
		checkMarkScaleTweener.method = UITweener.Method.BounceIn;
		topAlphaTweener.duration = 0.2f;
	}

	/// <summary>
	/// Set only clears this flag in the pending branch, which it reaches only when the flag is
	/// already false. Once true, it stays true unless a caller resets it.
	/// </summary>
	public bool done;
	public void Set(bool active, bool opened = false, bool highlighted = false, 
	                Sprite icon = null, int amount = 1, System.Action<int, UIPortOrderItem> onClick = null) {
		if (!active) {
			gameObject.SetActive(false);
			return;
		} else
			gameObject.SetActive(true);
		label.text = amount.ToString();
		if (opened) {
			Complete();
		} else if (done) {
			Done();
			return;
		} else {
			done = false;
			label.enabled = true;
			list.enabled = true;
			this.icon.enabled = true;
			topAlphaTweener.PlayReverse();
			checkMarkScaleTweener.PlayReverse();
		}
		this.icon.sprite = icon;
		this.onClick = onClick;
	}

	public void Complete() {
		label.enabled = true;
		list.enabled = true;
		icon.enabled = true;
		topAlphaTweener.PlayReverse();
		checkMarkScaleTweener.PlayForward();
	}

	public void Done() {
		done = true;
		topAlphaTweener.PlayForward();
		checkMarkScaleTweener.PlayReverse();
		label.enabled = false;
		list.enabled = false;
		icon.enabled = false;
	}

	public void Highlight() {
	}
}
