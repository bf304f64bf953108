using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The item types a task can reward.
/// </summary>
[Serializable]
public class TaskRewardList
{
    [SerializeField] private List<ItemData> items = new List<ItemData>();

    public List<ItemData> GetItems()
    {
        return items;
    }
}
