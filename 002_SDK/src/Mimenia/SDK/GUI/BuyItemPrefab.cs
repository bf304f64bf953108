using System;
using UnityEngine;
using Mimenia.SDK.Items;
using Mimenia.SDK.Plugins;

namespace Mimenia.SDK.GUI
{
    public class BuyItemPrefab : GUIItem
    {
        public void Init(Item item, Action onChanged, StatisticTag tag, GameObject source) { throw new NotImplementedException(); }
    }
}
