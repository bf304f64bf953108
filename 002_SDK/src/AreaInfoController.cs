using System;
using System.Collections.Generic;
using UnityEngine;
using Mimenia.SDK.Items;

public abstract class AreaInfoController : ScriptableObject
{
    public virtual string GetAreaUnlockable(Area _area) { throw new NotImplementedException(); }
    public virtual List<Item> GetAreaPrice(Area _area, List<Item> _customPrice) { throw new NotImplementedException(); }
    public virtual List<Item> GetAreaReward(Area _area, List<Item> _customReward) { throw new NotImplementedException(); }
}
