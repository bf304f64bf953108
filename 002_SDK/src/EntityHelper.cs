using System;
using Mimenia.SDK.Items;

public static class EntityHelper
{
    public static Item SellPrice(EntityData data) { throw new NotImplementedException(); }
}
