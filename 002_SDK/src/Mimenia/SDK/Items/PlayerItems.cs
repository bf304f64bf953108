using Mimenia.SDK.IAP;
using System;
using System.Collections.Generic;
using UnityEngine;
using Mimenia.SDK.Entities;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Plugins;

namespace Mimenia.SDK.Items
{
    /// <summary>
    /// A player's stock of items: currencies, experience and the storage (limited by its level).
    /// </summary>
    public class PlayerItems
    {
        public static event Action<Player, int> OnStorageUpgraded;
        public static event Action<EntityBase, int> OnGlobalStorageUp;
        /// <summary>
        /// Any player's item changed: id, signed change, source object, reason.
        /// </summary>
        public static event Action<int, int, GameObject, StatisticTag> OnGlobalItemsUpdate;
        public static event Action<VirtualGood> OnGlobalPurchased;

        /// <summary>
        /// A paid store purchase: the current player gets the bank good of that SKU, its payment is
        /// counted.
        /// </summary>
        public static void purchase(string sku)
        {
            VirtualGood good = BankBundles.getBySKU(sku);
            if (good == null)
            {
                Debug.LogError("Unknown purchase " + sku);
                return;
            }
            Player.Current.Items.AddItem(good.id, good.amount, null, UIBank.statisticTag, ProcessMethod.IgnoreMaximum, DisplayType.Normal);
            BankBundles.Bought(good);
            if (OnGlobalPurchased != null)
                OnGlobalPurchased(good);
        }

        /// <summary>
        /// An item of this player changed: id, signed change, reason.
        /// </summary>
        public event Action<int, int, StatisticTag> ItemsUpdatedEvent;

        readonly Player player;
        readonly Dictionary<int, Item> stock = new Dictionary<int, Item>();
        int storageLevel;

        public PlayerItems(Player _player)
        {
            player = _player;
        }

        public Item Coins { get { return Get(ItemDatabase.instance.basicCurrencyId); } }
        public Item Gems { get { return Get(ItemDatabase.instance.bankCurrencyId); } }
        public Item Experience { get { return Get(ItemDatabase.instance.experienceId); } }

        public int StorageLevel { get { return storageLevel; } }

        public int ItemCount(int itemId)
        {
            Item item;
            return stock.TryGetValue(itemId, out item) ? item.Count : 0;
        }

        /// <summary>
        /// The storage has room for all these items.
        /// </summary>
        public bool CanAddItems(List<Item> items)
        {
            return StorageCount(stock.Values) + StorageCount(items) <= StorageCapacity;
        }

        /// <summary>
        /// Adds the items; Reject adds nothing and returns false when they do not fit,
        /// MaximumAddition adds what fits (false when something was left out), NoCheck and
        /// IgnoreMaximum add all.
        /// </summary>
        public bool AddItems(List<Item> items, GameObject source, StatisticTag tag, ProcessMethod method = ProcessMethod.Reject)
        {
            if (method == ProcessMethod.Reject && !CanAddItems(items))
                return false;

            int free = StorageCapacity - StorageCount(stock.Values);
            bool all = true;
            foreach (Item item in items)
            {
                int count = item.Count;
                if (method == ProcessMethod.MaximumAddition && InStorage(item.id))
                {
                    count = Math.Min(count, Math.Max(free, 0));
                    free -= count;
                    all &= count == item.Count;
                }
                Change(item.id, count, source, tag);
            }
            return all;
        }

        public bool AddItem(Item item, GameObject source, StatisticTag tag, ProcessMethod method = ProcessMethod.Reject, DisplayType display = DisplayType.Normal)
        {
            return AddItems(new List<Item> { item }, source, tag, method);
        }

        public bool AddItem(int itemId, int count, GameObject source, StatisticTag tag, ProcessMethod method, DisplayType display)
        {
            return AddItem(new Item(itemId, count), source, tag, method, display);
        }

        /// <summary>
        /// Takes the items; nothing is taken and false returned when any is missing.
        /// </summary>
        public bool RemoveItems(Item[] items, GameObject source, StatisticTag tag)
        {
            foreach (Item item in items)
            {
                if (ItemCount(item.id) < item.Count)
                    return false;
            }
            foreach (Item item in items)
            {
                Change(item.id, -item.Count, source, tag);
            }
            return true;
        }

        public bool RemoveItem(Item item, GameObject source, StatisticTag tag)
        {
            return RemoveItems(new Item[] { item }, source, tag);
        }

        /// <summary>
        /// Raises the storage to its next level (the storage building upgrades it).
        /// </summary>
        public void UpgradeStorage(EntityBase _storage)
        {
            storageLevel++;
            if (OnStorageUpgraded != null)
                OnStorageUpgraded(player, storageLevel);
            if (OnGlobalStorageUp != null)
                OnGlobalStorageUp(_storage, storageLevel);
        }

        /// <summary>
        /// {"storage": level, "items": {"id": count, …}}
        /// </summary>
        public JsonObject Serialize()
        {
            JsonObject counts = new JsonObject();
            foreach (Item item in stock.Values)
            {
                if (item.Count != 0)
                    counts[item.id.ToString()] = item.Count;
            }
            JsonObject data = new JsonObject();
            data["storage"] = storageLevel;
            data["items"] = counts;
            return data;
        }

        /// <summary>
        /// Takes the stock from Serialize's data; null gives a new player's stock.
        /// </summary>
        public void Deserialize(JsonObject _data)
        {
            foreach (Item item in stock.Values)
            {
                item.Count = 0;
            }
            if (_data == null)
            {
                foreach (Item item in ItemDatabase.instance.startItems)
                {
                    Get(item.id).Count = item.Count;
                }
                return;
            }
            storageLevel = JSONHelper.Get<int>(_data, "storage");
            JsonObject counts = JSONHelper.Get<JsonObject>(_data, "items");
            if (counts == null)
                return;
            foreach (KeyValuePair<string, object> pair in counts)
            {
                Get(int.Parse(pair.Key)).Count = pair.Value.Cast(0);
            }
        }

        Item Get(int _id)
        {
            Item item;
            if (!stock.TryGetValue(_id, out item))
            {
                item = new Item(_id, 0);
                stock[_id] = item;
            }
            return item;
        }

        /// <summary>
        /// The item takes storage room (currencies and experience are weightless).
        /// </summary>
        bool InStorage(int _id)
        {
            return !((ItemData)ItemDatabase.instance[_id]).Weightless;
        }

        /// <summary>
        /// How many items the storage takes at its level.
        /// </summary>
        int StorageCapacity { get { return ItemDatabase.instance.storageCapacity[storageLevel]; } }

        int StorageCount(IEnumerable<Item> _items)
        {
            int count = 0;
            foreach (Item item in _items)
            {
                if (InStorage(item.id))
                    count += item.Count;
            }
            return count;
        }

        void Change(int _id, int _change, GameObject _source, StatisticTag _tag)
        {
            if (_change == 0)
                return;
            Get(_id).Count += _change;
            if (ItemsUpdatedEvent != null)
                ItemsUpdatedEvent(_id, _change, _tag);
            if (OnGlobalItemsUpdate != null)
                OnGlobalItemsUpdate(_id, _change, _source, _tag);
        }
    }
}
