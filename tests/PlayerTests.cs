/*
 * Checks the player's life cycle in a running world. It covers saving and loading with the load
 * events and subscribed save sections, and the call order given to stored components. It also
 * covers payment from stock or with gems through the need-item window, the storage capacity with
 * each ProcessMethod, and levels from experience. World.New starts a fresh game and World.Restart
 * reloads the saved one. Static events and the test section are removed in finally blocks so that
 * later tests do not see them.
 */
using System;
using System.Collections.Generic;
using Mimenia.SDK;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Items;
using Mimenia.SDK.Plugins;
using UnityEngine;
using Xunit;

public class PlayerTests
{
    const int Coins = 1, Gems = 2, Xp = 3, Wood = 10, Plank = 11, Saw = 20;

    /// <summary>
    /// A stored component of the player recording what the load gives it.
    /// </summary>
    class Stored : PlayerStored
    {
        public const string NameShort = "st";
        /// <summary>
        /// Records, in call order, each BeforeDeserialize and Deserialize the load makes.
        /// </summary>
        public List<string> log = new List<string>();
        public int value;

        public override void BeforeDeserialize()
        {
            log.Add("before");
        }

        public override JsonObject Serialize()
        {
            JsonObject data = new JsonObject();
            data["v"] = value;
            return data;
        }

        public override void Deserialize(JsonObject _data)
        {
            // Logs "null" when the load has nothing saved for this component, else "v" and the
            // saved value.
            log.Add(_data == null ? "null" : "v" + _data["v"]);
        }
    }

    static void Give(Player _player, int _id, int _count)
    {
        // NoCheck lets the setup add items past the storage capacity, as the storage test shows.
        _player.Items.AddItem(new Item(_id, _count), null, StatisticTag.QUEST, ProcessMethod.NoCheck);
    }

    [Fact]
    public void PlayerIsSavedAndLoaded()
    {
        List<string> log = new List<string>();
        int section = 0;
        // The "test" section saves s = 7 and loads s with -1 as the default into section.
        Action subscribe = () => PlayerData.SerializationSubscribe<JsonObject>("test", p => new JsonObject { { "s", 7 } },
            (p, data) => { section = data.Get("s", -1); log.Add("section"); });
        // a new start subscribes its sections again, before the load (as the game's components do)
        Action<Player, bool> before = (p, first) => { log.Add("beforeLoad " + first); if (section != 0) subscribe(); };
        // Logs p.Loaded as seen inside OnLoaded; the restart expects it already true there.
        Action<Player, bool> loaded = (p, first) => log.Add("loaded " + p.Loaded);
        Action<Player, bool> after = (p, first) => log.Add("after");
        Player.OnBeforeLoad += before;
        Player.OnLoaded += loaded;
        Player.OnAfterLoaded += after;
        try
        {
            World.New();
            // a section subscribed after the load is loaded at once
            subscribe();
            // Subscribing after the load runs the loader at once; a fresh game has no "test" data,
            // so the default -1 arrives.
            Assert.Equal(-1, section);
            // a new player's stock
            Player player = Player.Current;
            // A new player starts with 100 coins, 10 gems and 5 wood.
            Assert.Equal(new[] { 100, 10, 5 }, new[] { player.Items.Coins.Count, player.Items.Gems.Count, player.Items.ItemCount(Wood) });

            Give(player, Wood, 2);
            Give(player, Xp, 12);
            log.Clear();
            World.Restart();

            // On reload, OnBeforeLoad runs with first true, the section loads, then OnLoaded, then
            // OnAfterLoaded.
            Assert.Equal(new[] { "beforeLoad True", "section", "loaded True", "after" }, log);
            player = Player.Current;
            // Wood is 5 + 2 = 7, and 12 xp passes the level 2 threshold of 10.
            Assert.Equal(new[] { 100, 10, 7 }, new[] { player.Items.Coins.Count, player.Items.Gems.Count, player.Items.ItemCount(Wood) });
            Assert.Equal(2, player.level);
            Assert.Equal(7, section);
        }
        finally
        {
            Player.OnBeforeLoad -= before;
            Player.OnLoaded -= loaded;
            Player.OnAfterLoaded -= after;
            PlayerData.SerializationUnsubscribe("test");
        }
    }

    [Fact]
    public void StoredComponentsAreLoadedAfterBeforeDeserialize()
    {
        World.New();
        Player player = Player.Current;
        Stored stored = player.gameObject.AddComponent<Stored>();
        player.Load();
        stored.value = 3;
        player.Save();
        player.Load();
        // The first Load finds no data, giving "before" and "null"; after Save stores v = 3, the
        // second Load gives "before" and "v3".
        Assert.Equal(new[] { "before", "null", "before", "v3" }, stored.log);
    }

    [Fact]
    public void PaymentTakesStockOrOffersGems()
    {
        World.New();
        Player player = Player.Current;
        UIDefaultNeedItem window = GUIManager.Instance.GetWindow<UIDefaultNeedItem>();
        string paid = "";

        // from stock
        Payment.Pay(new Item(Wood, 5), StatisticTag.LoadItem, () => paid += "stock ", () => paid += "fail ");
        // The 5 wood in stock cover the whole price, so no window opens.
        Assert.Equal(0, player.Items.ItemCount(Wood));

        // 3 wood and 1 plank missing: 3 * 1 + 1 * 1 gems (hard price: 0.01 of 10 and 30, rounded up)
        Give(player, Wood, 1);
        Payment.Pay(new List<Item> { new Item(Wood, 4), new Item(Plank, 1) }, StatisticTag.COMPLETEORDER, () => paid += "gems ", () => paid += "fail ");
        // With items missing, the window opens instead of paying at once.
        Assert.True(window.IsOpened);
        World.Type("tap UIDefaultNeedItem.confirmButton");
        Assert.False(window.IsOpened);
        // 10 - 4 = 6 gems, and the wood in stock is used as well.
        Assert.Equal(6, player.Items.Gems.Count);
        Assert.Equal(0, player.Items.ItemCount(Wood));

        // a saw costs 2 gems, 6 saws 12 > 6
        Payment.Pay(new Item(Saw, 6), StatisticTag.REPAIR, () => paid += "saw ", () => paid += "fail ");
        World.Type("tap UIDefaultNeedItem.confirmButton");
        // Confirming cannot pay 12 gems from 6, so nothing is taken and the fail callback runs.
        Assert.Equal(6, player.Items.Gems.Count);

        // missing gems are not offered
        Payment.Pay(new Item(Gems, 7), StatisticTag.SPEEDUP, () => paid += "speedup ", () => paid += "nogems");
        // A gem price is never converted, so the fail callback runs without the window.
        Assert.False(window.IsOpened);
        Assert.Equal("stock gems fail nogems", paid);
    }

    [Fact]
    public void StorageLimitAndProcessMethods()
    {
        World.New();
        PlayerItems items = Player.Current.Items;
        List<string> changes = new List<string>();
        Action<int, int, GameObject, StatisticTag> onGlobal = (id, change, source, tag) => changes.Add(id + ":" + change + ":" + (source == null ? "" : source.name) + ":" + tag);
        PlayerItems.OnGlobalItemsUpdate += onGlobal;
        try
        {
            // capacity 50 at storage level 0, 5 wood in it; currencies are weightless
            Assert.True(items.AddItems(new List<Item> { new Item(Wood, 35), new Item(Coins, 500) }, null, StatisticTag.QUEST));
            Assert.False(items.CanAddItems(new List<Item> { new Item(Plank, 11) }));
            Assert.False(items.AddItem(new Item(Plank, 11), null, StatisticTag.QUEST));
            Assert.Equal(0, items.ItemCount(Plank));
            // MaximumAddition adds the 10 that fit and still returns false.
            Assert.False(items.AddItem(Plank, 15, null, StatisticTag.QUEST, ProcessMethod.MaximumAddition, DisplayType.Normal));
            Assert.Equal(10, items.ItemCount(Plank));
            Assert.True(items.AddItem(new Item(Plank, 5), null, StatisticTag.QUEST, ProcessMethod.NoCheck));
            Assert.True(items.AddItem(new Item(Plank, 5), null, StatisticTag.QUEST, ProcessMethod.IgnoreMaximum));
            // NoCheck and IgnoreMaximum both add past capacity, giving 10 + 5 + 5 = 20.
            Assert.Equal(20, items.ItemCount(Plank));

            // nothing is taken when one item is missing
            GameObject source = new GameObject("Shop");
            Assert.False(items.RemoveItems(new[] { new Item(Wood, 10), new Item(Saw, 1) }, source, StatisticTag.REPAIR));
            Assert.Equal(40, items.ItemCount(Wood));
            Assert.True(items.RemoveItem(new Item(Wood, 10), source, StatisticTag.SalesExperience));
            // The refused add and the refused remove send no event, and the MaximumAddition event
            // reports the 10 actually added.
            Assert.Equal(new[] { "10:35::QUEST", "1:500::QUEST", "11:10::QUEST", "11:5::QUEST", "11:5::QUEST", "10:-10:Shop:SalesExperience" }, changes);
        }
        finally
        {
            PlayerItems.OnGlobalItemsUpdate -= onGlobal;
        }
    }

    [Fact]
    public void ExperienceRaisesLevels()
    {
        World.New();
        Player player = Player.Current;
        List<string> log = new List<string>();
        Action<Player> up = p => log.Add("up" + p.level);
        Action<Player> animation = p => log.Add("anim" + p.level);
        Player.OnLevelUp += up;
        Player.OnLevelUpAnimation += animation;
        try
        {
            // thresholds 0, 10, 30, 60
            Give(player, Xp, 35);
            // 35 xp passes 10 and 30, and each level-up event is followed by its animation event.
            Assert.Equal(new[] { "up2", "anim2", "up3", "anim3" }, log);
            // LevelQuater gives 0 at 35 xp, 5 into the 30 to 60 band, and 2 at 45, 15 into it.
            Assert.Equal(0, _PlayerExperience.LevelQuater(player));
            Give(player, Xp, 10);
            Assert.Equal(3, player.level);
            Assert.Equal(2, _PlayerExperience.LevelQuater(player));
        }
        finally
        {
            Player.OnLevelUp -= up;
            Player.OnLevelUpAnimation -= animation;
        }
    }
}
