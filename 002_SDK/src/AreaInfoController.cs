using System.Collections.Generic;
using UnityEngine;
using Mimenia.SDK.Items;

public abstract class AreaInfoController : ScriptableObject
{
    public virtual string GetAreaUnlockable(Area _area) { throw null; }
    public virtual List<Item> GetAreaPrice(Area _area, List<Item> _customPrice) { throw null; }
    public virtual List<Item> GetAreaReward(Area _area, List<Item> _customReward) { throw null; }
}
