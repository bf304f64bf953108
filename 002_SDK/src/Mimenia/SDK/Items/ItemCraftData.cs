using System;

namespace Mimenia.SDK.Items
{
    /// <summary>
    /// A production recipe: the item made and the level it needs.
    /// </summary>
    [Serializable]
    public class ItemCraftData
    {
        public Item Item;
        public int Level;
    }
}
