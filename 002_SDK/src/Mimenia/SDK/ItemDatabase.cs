using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Mimenia.SDK;
using Mimenia.SDK.Items;
using Mimenia.SDK.Entities;
using Mimenia.SDK.Quests;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Plugins;
using Mimenia.SDK.IAP;
using Mimenia.SDK.Tools;
using Mimenia.SDK.Config;
using Mimenia.SDK.Networking;
using Mimenia.SDK.Road;
using Mimenia.SDK.SocialPlatforms;
using Mimenia.SDK.BannerRouter;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;
using EventHandler = Mimenia.SDK.EventHandler;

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
