/*
 * A WindowBase window whose Awake only calls the base implementation.
 */
using Mimenia.SDK.GUI;

public class UITouristInShopInterface : WindowBase {

	protected override void Awake() {
		base.Awake();
	}
}
