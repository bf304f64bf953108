using System;
using UnityEngine;
using UnityEngine.UI;
using Mimenia.SDK.Items;
using Mimenia.SDK.Plugins;

namespace Mimenia.SDK.GUI
{
    /// <summary>
    /// A required item: its icon, have/need count, and a button that buys the missing ones for
    /// gems.
    /// </summary>
    public class BuyItemPrefab : ItemPrefab
    {
        [SerializeField] private Button buyButton;

        /// <summary>
        /// Shows the item; after a purchase onChanged runs so the owner redraws its list.
        /// </summary>
        public void Init(Item item, Action onChanged, StatisticTag tag, GameObject source)
        {
            PlayerItems stock = Player.Current.Items;
            int missing = Math.Max(item.Count - stock.ItemCount(item.id), 0);
            Init(item.id, string.Format("{0}/{1}", stock.ItemCount(item.id), item.Count));
            countText.color = missing == 0 ? GoodColor : BadColor;
            buyButton.gameObject.SetActive(missing > 0);
            buyButton.onClick.RemoveAllListeners();
            buyButton.onClick.AddListener(() => Payment.Pay(new Item(stock.Gems.id, missing * item.Data.hardPrice), tag, () =>
            {
                stock.AddItem(new Item(item.id, missing), source, tag, ProcessMethod.IgnoreMaximum);
                onChanged.Execute();
            }, null, source));
        }
    }
}
