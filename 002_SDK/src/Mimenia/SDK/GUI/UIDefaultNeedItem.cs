using System;
using UnityEngine;
using Mimenia.SDK.Items;
using Mimenia.SDK.Plugins;

namespace Mimenia.SDK.GUI
{
    public class UIDefaultNeedItem : WindowBase
    {
        public void Set(Item[] items, Action onConfirm, Action onCancel, string titleKey, string textKey, StatisticTag tag, GameObject source) { throw null; }
    }
}
