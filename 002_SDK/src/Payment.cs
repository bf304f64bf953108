using System;
using System.Collections.Generic;
using UnityEngine;
using Mimenia.SDK;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Items;
using Mimenia.SDK.Plugins;

/// <summary>
/// Paying prices from the current player's stock.
/// </summary>
public static class Payment
{
    public static void Pay(Item price, StatisticTag tag, Action onSuccess, Action onFail = null, GameObject gameObject = null)
    {
        Pay(new Item[] { price }, tag, onSuccess, onFail, gameObject);
    }

    /// <summary>
    /// Takes the price and runs onSuccess. When items are missing, buying them for gems is offered
    /// (UIDefaultNeedItem): onSuccess once paid, onFail when refused or not affordable. Missing
    /// gems are not offered.
    /// </summary>
    public static void Pay(IList<Item> price, StatisticTag tag, Action onSuccess, Action onFail = null, GameObject gameObject = null)
    {
        PlayerItems items = Player.Current.Items;
        Item[] priceItems = new List<Item>(price).ToArray();
        if (items.RemoveItems(priceItems, gameObject, tag))
        {
            onSuccess.Execute();
            return;
        }
        foreach (Item item in priceItems)
        {
            if (item.id == items.Gems.id && items.Gems.Count < item.Count)
            {
                onFail.Execute();
                return;
            }
        }
        GUIManager.Instance.GetWindow<UIDefaultNeedItem>().Set(priceItems, onSuccess, onFail, "needItemsTitle", "needItemsText", tag, gameObject);
    }
}
