using System;
using UnityEngine;
using Mimenia.SDK.Items;
using Mimenia.SDK.Plugins;

namespace Mimenia.SDK.GUI
{
    public class UIRepairShip : WindowBase
    {
        public static void Show(Item[] items, Action onRepair, StatisticTag tag, GameObject source) { throw new NotImplementedException(); }
    }
}
