using Mimenia.SDK.Items;

public static class EntityHelper
{
    /// <summary>
    /// What an entity of the data sells for, before the buyer's cut: its shop price.
    /// </summary>
    public static Item SellPrice(EntityData data)
    {
        return new Item(data.Price.id, data.Price.Count);
    }
}
