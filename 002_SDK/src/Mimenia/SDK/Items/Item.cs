using System;
using UnityEngine;

namespace Mimenia.SDK.Items
{
    /// <summary>
    /// A stack of one item: its id and amount.
    /// </summary>
    [Serializable]
    public class Item
    {
        [SerializeField] private int itemId;
        [SerializeField] private int count;
        [NonSerialized] ItemData data;

        public Item(int id, int count)
        {
            itemId = id;
            this.count = count;
        }

        public Item(ItemData data, int count)
        {
            Data = data;
            this.count = count;
        }

        public int id { get { return itemId; } }

        public int Count
        {
            get { return count; }
            set { count = value; }
        }

        /// <summary>
        /// Its ItemData: the one set, else the database entry of the id.
        /// </summary>
        public ItemData Data
        {
            get { return data != null ? data : ItemDatabase.instance[itemId] as ItemData; }
            set
            {
                data = value;
                itemId = value.id;
            }
        }

        public string name { get { return Data.name; } }

        public ItemCategory Category { get { return Data.Category; } }

        /// <summary>
        /// Both stacks together (of the first one's item).
        /// </summary>
        public static Item operator +(Item a, Item b)
        {
            return new Item(a.id, a.count + b.count);
        }
    }
}
