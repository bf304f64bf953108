using System;
using System.Collections.Generic;
using Mimenia.SDK.Items;

namespace Mimenia.SDK
{
    public class ItemDatabase : Database
    {
        public static ItemDatabase instance { get { throw null; } }
        public List<string> Tags;
        public List<ItemDatabase.CategorySettings> categorySettings;
        public float SoftToHard;
        public int bankCurrencyId;
        public ItemData bankCurrency { get { throw null; } }
        public int basicCurrencyId;
        public ItemData basicCurrency { get { throw null; } }
        [System.Serializable] public class CategorySettings
        {
            public ItemCategory category;
            public string defaultPrefix;
            public bool craftProduct;
            public bool craftComponent;
        }
    }
}
