using System;

namespace Mimenia.SDK.Items
{
    [System.Serializable] public class ItemCraftData
    {
        public Item Item { get { throw null; } set { } }
        public int Level { get { throw null; } set { } }
    }
}
