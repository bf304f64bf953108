using System;
using System.Collections.Generic;
using Mimenia.SDK.Items;

namespace Mimenia.SDK
{
    /// <summary>
    /// Database of item types (ItemData) with the tags, category settings and currency ids.
    /// </summary>
    public class ItemDatabase : Database
    {
        public static ItemDatabase instance { get { return DataManager.items; } }

        /// <summary>
        /// Tag names; tag n is bit n of ItemData.TagMask.
        /// </summary>
        public List<string> Tags = new List<string>();
        public List<ItemDatabase.CategorySettings> categorySettings = new List<CategorySettings>();
        /// <summary>
        /// Coins to gems rate.
        /// </summary>
        public float SoftToHard;
        /// <summary>
        /// Hard currency (gems).
        /// </summary>
        public int bankCurrencyId;
        /// <summary>
        /// Soft currency (coins).
        /// </summary>
        public int basicCurrencyId;
        /// <summary>
        /// The player's experience points.
        /// </summary>
        public int experienceId;
        /// <summary>
        /// Experience a player needs in all to reach level n + 1 (n = 0, 1, …); its length is the
        /// top level.
        /// </summary>
        public int[] levelExperience;
        /// <summary>
        /// Items the storage takes at storage level n (currencies and weightless items aside).
        /// </summary>
        public int[] storageCapacity;
        /// <summary>
        /// A new player's stock.
        /// </summary>
        public List<Item> startItems;

        public ItemData bankCurrency { get { return (ItemData)this[bankCurrencyId]; } }

        public ItemData basicCurrency { get { return (ItemData)this[basicCurrencyId]; } }

        public override string GetCategory(byte _index)
        {
            return ((ItemCategory)_index).ToString();
        }

        /// <summary>
        /// Description prefix and craft flags of an item category.
        /// </summary>
        [Serializable]
        public class CategorySettings
        {
            public ItemCategory category;
            public string defaultPrefix;
            /// <summary>
            /// Items of the category can be crafted.
            /// </summary>
            public bool craftProduct;
            /// <summary>
            /// Items of the category can be used as recipe components.
            /// </summary>
            public bool craftComponent;
        }
    }
}
