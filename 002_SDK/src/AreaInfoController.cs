using System.Collections.Generic;
using UnityEngine;
using Mimenia.SDK.Items;

/// <summary>
/// The rules of unlocking areas.
/// </summary>
public abstract class AreaInfoController : ScriptableObject
{
    /// <summary>
    /// Null when the area can be unlocked, else the reason, localized.
    /// </summary>
    public abstract string GetAreaUnlockable(Area _area);

    /// <summary>
    /// The price of unlocking it; _customPrice is the area's own.
    /// </summary>
    public abstract List<Item> GetAreaPrice(Area _area, List<Item> _customPrice);

    public abstract List<Item> GetAreaReward(Area _area, List<Item> _customReward);
}
