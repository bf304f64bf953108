using System;
using System.Collections.Generic;
using UnityEngine;
using Mimenia.SDK.Items;
using Mimenia.SDK.Plugins;

public static class Payment
{
    public static void Pay(Item price, StatisticTag tag, Action onSuccess, Action onFail = null, GameObject gameObject = null) { throw null; }
    public static void Pay(IList<Item> price, StatisticTag tag, Action onSuccess, Action onFail = null, GameObject gameObject = null) { throw null; }
}
