/*
 * A window that offers to buy the next storage level. Its extend button charges the serialized
 * price and, once paid, upgrades the storage through the player's storage entity and closes.
 * OnOpen hides the button when the storage level is already the last index of the capacity table.
 */
using UnityEngine;
using UnityEngine.UI;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Items;
using Mimenia.SDK.Plugins;

namespace Mimenia.SDK
{
    /// <summary>
    /// The storage is full: extends it to its next level for the price, up to its last level.
    /// </summary>
    public class UIExtendStorageInterface : WindowBase
    {
        [SerializeField] private Button closeButton;
        [SerializeField] private Button extendButton;
        [SerializeField] private Item price;

        protected override void Awake()
        {
            base.Awake();
            closeButton.onClick.AddListener(Close);
            extendButton.onClick.AddListener(() => Payment.Pay(price, StatisticTag.SLOTBUY, () =>
            {
                Player.Current.Items.UpgradeStorage(Player.Current.Entities.GetEntity<EntityStorage>());
                Close();
            }, null, extendButton.gameObject));
        }

        public override void OnOpen()
        {
            // With three capacities the button shows at levels 0 and 1 and is hidden at 2.
            extendButton.gameObject.SetActive(Player.Current.Items.StorageLevel < ItemDatabase.instance.storageCapacity.Length - 1);
        }

        public static void Show()
        {
            GUIManager.Instance.GetWindow<UIExtendStorageInterface>().Open();
        }
    }
}
