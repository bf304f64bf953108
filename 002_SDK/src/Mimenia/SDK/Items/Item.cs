using System;

namespace Mimenia.SDK.Items
{
    [System.Serializable] public class Item
    {
        public Item(int id, int count) { }
        public Item(ItemData data, int count) { }
        public int id { get { throw null; } }
        public int Count { get { throw null; } set { } }
        public string name { get { throw null; } }
        public ItemData Data { get { throw null; } set { } }
        public ItemCategory Category { get { throw null; } }
        public static Item operator +(Item a, Item b) { throw null; }
    }
}
