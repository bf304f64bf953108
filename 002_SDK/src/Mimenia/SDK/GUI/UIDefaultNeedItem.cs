using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Mimenia.SDK.Items;
using Mimenia.SDK.Plugins;

namespace Mimenia.SDK.GUI
{
    /// <summary>
    /// Items needed: offers the missing ones for gems (at their hard price) and pays the rest from
    /// stock.
    /// </summary>
    public class UIDefaultNeedItem : WindowBase
    {
        [SerializeField] private Text titleText;
        [SerializeField] private Text messageText;
        [SerializeField] private Text priceText;
        [SerializeField] private Button confirmButton;
        [SerializeField] private Button cancelButton;

        Item[] items;
        Action onConfirm;
        Action onCancel;
        StatisticTag statisticTag;
        GameObject source;

        protected override void Awake()
        {
            base.Awake();
            confirmButton.onClick.AddListener(Confirm);
            cancelButton.onClick.AddListener(Cancel);
        }

        /// <summary>
        /// Opens for the items; onConfirm runs once they are paid, onCancel when refused or the
        /// gems do not suffice.
        /// </summary>
        public void Set(Item[] items, Action onConfirm, Action onCancel, string titleKey, string textKey, StatisticTag tag, GameObject source)
        {
            this.items = items;
            this.onConfirm = onConfirm;
            this.onCancel = onCancel;
            statisticTag = tag;
            this.source = source;
            titleText.text = titleKey.Localize();
            messageText.text = textKey.Localize();
            priceText.text = GemsFor(Player.Current.Items).ToString();
            Open();
        }

        /// <summary>
        /// Gems the items cost: those in the price and the missing items' hard price.
        /// </summary>
        int GemsFor(PlayerItems _stock)
        {
            int gems = 0;
            foreach (Item item in items)
            {
                if (item.id == _stock.Gems.id)
                    gems += item.Count;
                else
                    gems += Math.Max(item.Count - _stock.ItemCount(item.id), 0) * item.Data.hardPrice;
            }
            return gems;
        }

        void Confirm()
        {
            PlayerItems stock = Player.Current.Items;
            List<Item> pay = new List<Item> { new Item(stock.Gems.id, GemsFor(stock)) };
            foreach (Item item in items)
            {
                if (item.id != stock.Gems.id)
                    pay.Add(new Item(item.id, Math.Min(item.Count, stock.ItemCount(item.id))));
            }
            Close();
            if (stock.RemoveItems(pay.ToArray(), source, statisticTag))
                onConfirm.Execute();
            else
                onCancel.Execute();
        }

        void Cancel()
        {
            Close();
            onCancel.Execute();
        }
    }
}
