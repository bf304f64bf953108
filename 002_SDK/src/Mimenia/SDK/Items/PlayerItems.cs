using Mimenia.SDK.IAP;
using System;
using System.Collections.Generic;
using UnityEngine;
using Mimenia.SDK.Entities;
using Mimenia.SDK.Plugins;

namespace Mimenia.SDK.Items
{
    public class PlayerItems
    {
        public static event Action<Player, int> OnStorageUpgraded;
        public static event Action<EntityBase, int> OnGlobalStorageUp;
        public static event Action<int, int, GameObject, StatisticTag> OnGlobalItemsUpdate;
        public static event Action<VirtualGood> OnGlobalPurchased;
        public static void purchase(string sku) { throw null; }
        public event Action<int, int, StatisticTag> ItemsUpdatedEvent;
        public Item Coins { get { throw null; } }
        public Item Gems { get { throw null; } }
        public Item Experience { get { throw null; } }
        public int StorageLevel { get { throw null; } }
        public int ItemCount(int itemId) { throw null; }
        public bool CanAddItems(List<Item> items) { throw null; }
        public bool AddItems(List<Item> items, GameObject source, StatisticTag tag, ProcessMethod method = ProcessMethod.Reject) { throw null; }
        public bool AddItem(Item item, GameObject source, StatisticTag tag, ProcessMethod method = ProcessMethod.Reject, DisplayType display = DisplayType.Normal) { throw null; }
        public bool AddItem(int itemId, int count, GameObject source, StatisticTag tag, ProcessMethod method, DisplayType display) { throw null; }
        public bool RemoveItems(Item[] items, GameObject source, StatisticTag tag) { throw null; }
        public bool RemoveItem(Item item, GameObject source, StatisticTag tag) { throw null; }
        public JsonObject Serialize() { throw null; }
    }
}
