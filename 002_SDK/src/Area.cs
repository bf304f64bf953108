using System.Collections.Generic;
using UnityEngine;
using Mimenia.SDK;
using Mimenia.SDK.Items;

/// <summary>
/// A territory of the town, unlocked by a tap when the unlock rules allow. Level, Population, Price
/// and Rewards replace the ordered table's when set.
/// </summary>
public class Area : MonoBehaviour, IClickable
{
    public int Level;
    public int Population;
    public ZoneBorder ZoneBorder;
    public List<Item> Price = new List<Item>();
    public List<Item> Rewards = new List<Item>();

    public void OnTap()
    {
        AreaManager.instance.Unlock(this);
    }
}
