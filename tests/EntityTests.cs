/*
 * Plays the loaded town through World.Type commands (tap a scene object or a window's child, open
 * a window, wait a number of seconds) and checks the results in window texts, in the player's
 * items and population, and in the scene. Each test starts from World.New, run by the constructor.
 * World.Restart is used to check that a change still holds after a new start. The using static of
 * World lets Text, Opened, Shown, Part and Give be called without a prefix. The coin sums imply
 * 100 coins at the start: selling wood for 50 gives 150, and selling the house for 36 gives 136.
 */
using System.Collections.Generic;
using System.Linq;
using Mimenia.SDK;
using Mimenia.SDK.Entities;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Items;
using Mimenia.SDK.Plugins;
using Mimenia.SDK.Road;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static World;

public class EntityTests
{
    /// <summary>
    /// Item ids in the game data; coins, gems and experience points are items too, counted like the
    /// rest.
    /// </summary>
    const int Coins = 1, Gems = 2, Xp = 3, Wood = 10, Plank = 11, Saw = 20;

    public EntityTests()
    {
        World.New();
    }

    /// <summary>
    /// How many of an item the current player holds.
    /// </summary>
    static int Count(int _id)
    {
        return Player.Current.Items.ItemCount(_id);
    }

    static Population People { get { return Player.Current.Population; } }

    [Fact]
    public void StorageSellsItemsAndAnimals()
    {
        World.Type("tap Storage1", "tap UINewStorage.list.Wood");
        // The storage window preselects 2 of the 5 wood at 10 coins each, so the price is 20.
        Assert.Equal(new[] { "2/5", "20" }, new[] { Text("UISaleItem/itemForLoadText"), Text("UISaleItem/priceText") });
        World.Type("tap UISaleItem.downButton", "tap UISaleItem.downButton");
        // Two taps down stop at 1, not 0.
        Assert.Equal("1/5", Text("UISaleItem/itemForLoadText"));
        // Six taps up from 1 would reach 7, but the count stops at the 5 held, priced 50.
        for (int i = 0; i < 6; i++)
            World.Type("tap UISaleItem.upButton");
        Assert.Equal(new[] { "5/5", "50" }, new[] { Text("UISaleItem/itemForLoadText"), Text("UISaleItem/priceText") });
        World.Type("tap UISaleItem.saleButton");
        // All 5 wood sell for 50, taking the coins from 100 to 150.
        Assert.Equal(new[] { 0, 150 }, new[] { Count(Wood), Count(Coins) });
        // The storage window stays open after the sale.
        Assert.True(Opened("UINewStorage"));

        // an animal goes to the storage, then sells at 75 % of its price (20)
        World.Type("tap UINewStorage.closeButton", "tap Cow4", "tap UIMoveBuildingsInStorage.okButton", "tap Storage1", "tap UINewStorage.list.Cow");
        // The cow in storage shows one of one, sold for 15, which is 75 % of 20; 150 + 15 = 165.
        Assert.Equal(new[] { "1/1", "15" }, new[] { Text("UISaleItem/itemForLoadText"), Text("UISaleItem/priceText") });
        World.Type("tap UISaleItem.saleButton");
        Assert.Equal(165, Count(Coins));
        Assert.Empty(Player.Current.Entities.GetEntitiesInStorage(4));
        // The cow's row leaves the storage list once it is sold.
        Assert.False(Shown("UINewStorage/list/Cow"));
    }

    [Fact]
    public void BuildingSellsWithItsFenceOrGoesToStorageAndBack()
    {
        // Point 0 is deleted first, as a pending path change, so the sale can be seen to cancel
        // it.
        Path.Instance.Delete(new List<RoadPoint> { Path.Instance.Points[0] }, false);
        // a second tap on it while its window is open sells it once
        World.Type("tap House2", "tap House2");
        // 75 % of the house (40) and of its fence (8), pending path changes cancelled
        Assert.Equal("36", Text("UISaleBuilding/priceText"));
        // The sale cancelled the deletion, so point 0 is back.
        Assert.True(Path.Instance.Points.ContainsKey(0));
        World.Type("tap UISaleBuilding.okButton");
        // 100 + 36 coins. The house held all 40 people, so none are left.
        Assert.Equal(136, Count(Coins));
        Assert.Null(Player.Current.Entities.GetEntity("House"));
        Assert.Equal(0, People.Value);

        // Confirming the move takes the sawmill off the scene and into storage.
        World.Type("tap Sawmill3", "tap UIMoveBuildingsInStorage.okButton");
        Assert.Null(Scene.Find("Sawmill3"));
        World.Restart();
        // After the restart the sawmill is still in storage. Placing it brings back the same name
        // at its old position, and the storage list for 2 is then empty.
        World.Type("tap Storage1", "tap UINewStorage.list.Sawmill.placeButton");
        Assert.Equal(new Vector3(20, 0, 0), Scene.Find("Sawmill3").transform.position);
        Assert.Empty(Player.Current.Entities.GetEntitiesInStorage(2));
    }

    [Fact]
    public void StorageSpriteFollowsTheStorageLevel()
    {
        SpriteRenderer sprite = Scene.Find("Storage1").GetComponent<SpriteRenderer>();
        Assert.Equal("storage_small", sprite.sprite.name);
        // the extend window raises the storage a level for its gems, up to the last level
        World.Type("open UIExtendStorageInterface", "tap UIExtendStorageInterface.extendButton");
        Assert.Equal("storage_medium", sprite.sprite.name);
        // The first extension spent every gem the player had.
        Assert.Equal(0, Player.Current.Items.Gems.Count);
        Player.Current.Items.AddItem(new Item(Gems, 10), null, StatisticTag.QUEST);
        // The 10 gems pay for the second extension. Reopening the window then hides extendButton,
        // as the storage is at its last level.
        World.Type("open UIExtendStorageInterface", "tap UIExtendStorageInterface.extendButton", "open UIExtendStorageInterface");
        Assert.False(Shown("UIExtendStorageInterface/extendButton"));
        World.Type("tap UIExtendStorageInterface.closeButton");
        World.Restart();
        // The level reached, and with it the large sprite, survives a restart.
        Assert.Equal("storage_large", Scene.Find("Storage1").GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void PopulationFollowsEntitiesAndLimitsPurchases()
    {
        // a house of 40; the fountain raises the limit of 100 by 20; the railway counts once repaired
        Assert.Equal(new[] { 40, 120 }, new[] { People.Value, People.Limit });
        // Repairing the railway adds 10 people and uses up the wood.
        World.Type("tap Railway6");
        Assert.Equal(50, People.Value);
        Assert.Equal(0, Count(Wood));

        World.Type("open ShopWindow", "tap ShopWindow.list.House");
        Assert.Equal(50, People.Value);
        // A house bought from the shop does not count yet; its 40 people show only as incomplete
        // population.
        Assert.Equal(40, Population.IncompletePopulationInfo.Value);
        // 50 + 40 being built + 40 would pass 120
        World.Type("open ShopWindow", "tap ShopWindow.list.House");
        Assert.Equal("Not enough room for more people", Text("SoaringText/text"));
        Assert.Equal(60, Count(Coins));
        // Only the first house made a builder.
        Assert.Single(Player.Current.Entities.GetEntities<EntityBuilder>());

        World.Type("tap Fountain8", "tap UIMoveBuildingsInStorage.okButton");
        // Storing the fountain takes its 20 off the limit: 120 - 20 = 100.
        Assert.Equal(100, People.Limit);
        World.Restart();
        // Both values hold after a restart.
        Assert.Equal(new[] { 50, 100 }, new[] { People.Value, People.Limit });
    }

    [Fact]
    public void ConstructionTentDropsSwaysOpensAndBuilds()
    {
        var built = new List<string>();
        System.Action<EntityBuilder, bool> onBuilt = (b, _) => built.Add(b.Entity.name);
        // OnGlobalBuilt is static, so the handler is removed right after each stretch where it is
        // needed; left attached, it would keep collecting in later tests.
        EntityBuilder.OnGlobalBuilt += onBuilt;
        World.Type("open ShopWindow", "tap ShopWindow.tabs.decorations", "tap ShopWindow.list.Fountain");
        EntityBuilder.OnGlobalBuilt -= onBuilt;
        // Buying the fountain places a building site named Construction12, which shows the
        // fountain's sprite.
        Transform site = Part("Construction12");
        Assert.Equal("Fountain", site.Find("TargetImage").GetComponent<SpriteRenderer>().sprite.name);
        Transform tent = site.Find("BBoard/holder");
        // The tent starts above 0.4 and drops. Half a second later the dust plays and corner0 is
        // still hidden.
        Assert.True(tent.localPosition.y > 0.4f);
        World.Type("wait 0.5");
        Assert.True(site.Find("DustEffect").GetComponent<ParticleSystem>().isPlaying);
        Assert.False(tent.Find("corner0").gameObject.activeSelf);
        // a size given again builds the tent again, with its box
        TentGenerator generator = site.GetComponent<TentGenerator>();
        // Assigning the same size rebuilds the tent, so the holder is looked up again below.
        generator.Size = generator.Size;
        Assert.True(generator.TentBox);
        tent = site.Find("BBoard/holder");

        // the final tap works once the time (10 s) is up and the ribbon shows, the tent swaying
        World.Type("wait 5", "tap Construction12", "wait 5");
        // After 10.5 s in all, past the 10 s, corner0 shows and a TweenScaleMulti sways the tent.
        Assert.True(tent.Find("corner0").gameObject.activeSelf);
        Assert.NotNull(tent.GetComponent<TweenScaleMulti>());
        EntityBuilder.OnGlobalBuilt += onBuilt;
        World.Type("tap Construction12", "wait 6");
        EntityBuilder.OnGlobalBuilt -= onBuilt;
        // The handler listened both during the purchase and at the final tap, yet holds a single
        // Fountain, so the fountain was built once.
        Assert.Equal(new[] { "Fountain" }, built);
        Assert.Null(Scene.Find("Construction12"));
        Assert.NotNull(Scene.Find("Fountain13"));
        // 120 + 20 from the new fountain.
        Assert.Equal(140, People.Limit);
    }

    [Fact]
    public void AreaUnlockNeedsPopulationAndLevelThenPaysTheTable()
    {
        World.Type("tap Area2");
        // Area2 needs 50 people and the house gives only 40, so the tap is refused and the shop
        // opens on the Fountain.
        Assert.Equal("Population 50 needed", Text("SoaringText/text"));
        Assert.True(Opened("ShopWindow"));
        Assert.True(Shown("ShopWindow/list/Fountain"));

        // short of coins: the missing 45 cost 45 gems, refused with 10
        World.Type("tap Railway6");
        // The railway brings 50 people. Taking 95 coins leaves 5 of the 50 the area costs, 45
        // short.
        Player.Current.Items.RemoveItems(new[] { new Item(Coins, 95) }, null, StatisticTag.BUILD);
        World.Type("tap Area2");
        Assert.Equal("45", Text("UIDefaultNeedItem/priceText"));
        World.Type("tap UIDefaultNeedItem.confirmButton");
        // Paying the 45 missing coins would take 45 gems; with 10 gems the confirm is refused and
        // nothing changes.
        Assert.Equal(new[] { 5, 10 }, new[] { Count(Coins), Count(Gems) });
        Give(Coins, 95);
        World.Type("tap Area2");
        // With 100 coins the unlock takes 50, and the gems go from 10 to 15.
        Assert.Equal(new[] { 50, 15 }, new[] { Count(Coins), Count(Gems) });
        // the next entry needs level 2 and 80 people; the third area has its own price of 3 gems
        World.Type("tap Area3");
        Assert.Equal("Level 2 needed", Text("SoaringText/text"));
        // 10 experience points reach level 2, and setting the population to 80 meets the other
        // need.
        Player.Current.Items.AddItem(new Item(Xp, 10), null, StatisticTag.QUEST);
        Player.Current.Population.Value = 80;
        World.Type("tap Area3");
        // The coins stay at 50 while the gems go from 15 to 22.
        Assert.Equal(new[] { 50, 22 }, new[] { Count(Coins), Count(Gems) });
        World.Restart();
        // All 3 unlocked areas are kept after a restart.
        Assert.Equal(3, AreaManager.instance.AreasUnlocked.Count);
    }

    [Fact]
    public void VersionChangeClearsTheArea()
    {
        Assert.NotNull(Scene.Find("Fountain8"));
        // An older stored dataVersion makes the next start treat the data as changed.
        PlayerPrefs.SetString("dataVersion", "0.9");
        World.Restart();
        // the fountain is stored, the garbage gone; the path point on the ignore list stays
        Assert.Null(Scene.Find("Fountain8"));
        Assert.Single(Player.Current.Entities.GetEntitiesInStorage(5));
        Assert.Null(Scene.Find("Garbage9"));
        Assert.Equal(new[] { 0, 2 }, Path.Instance.Points.Keys.ToArray());
        Assert.Equal(new[] { 0, 2 }, TheRoad.Instance.Points.Keys.ToArray());
        // The start stores the current version, 1.0.
        Assert.Equal("1.0", PlayerPrefs.GetString("dataVersion"));
        // the deleted points stay deleted at the next start
        World.Restart();
        Assert.Equal(new[] { 0, 2 }, Path.Instance.Points.Keys.ToArray());
        Assert.Equal(new[] { 0, 2 }, TheRoad.Instance.Points.Keys.ToArray());
    }

    [Fact]
    public void ItemsProducedByProducersOrDroppedByOwnedEntities()
    {
        var plank = (ItemData)ItemDatabase.instance[Plank];
        var saw = (ItemData)ItemDatabase.instance[Saw];
        EntityBase sawmill = Player.Current.Entities.GetEntity("Sawmill");
        // The sawmill makes planks, so the plank can be produced now.
        Assert.True(plank.CanBeProducedNow(Player.Current));
        // the sawmill's recipe makes 3; without one the plank's own (2)
        Assert.Equal(3, plank.GetRecipe(sawmill).Item.Count);
        // The sawmill's map-object data gives the same recipe as the entity.
        Assert.Equal(3, plank.GetRecipe(sawmill.GetData<ComponentMapObjectData>()).Item.Count);
        Assert.Equal(2, plank.GetRecipe((EntityData)EntityDatabase.instance[1]).Item.Count);
        // Nothing the player owns makes wood.
        Assert.False(((ItemData)ItemDatabase.instance[Wood]).CanBeProducedNow(Player.Current));

        // the garbage drops a saw each; cleared by taps
        Assert.True(saw.CanBeProducedNow(Player.Current));
        int removed = 0;
        // OnRemoved is static, so the counting handler is attached only for the three taps.
        System.Action<EntityGarbage> onRemoved = g => removed++;
        EntityGarbage.OnRemoved += onRemoved;
        World.Type("tap Garbage5", "tap Garbage9", "tap Garbage10");
        EntityGarbage.OnRemoved -= onRemoved;
        // Three garbage piles are removed, one saw from each.
        Assert.Equal(new[] { 3, 3 }, new[] { removed, Count(Saw) });
        // With the garbage gone, nothing left drops a saw.
        Assert.False(saw.CanBeProducedNow(Player.Current));

        // the sawmill's planks are collected once made
        World.Type("tap Sawmill3");
        // The first tap opens the move-to-storage question and collects nothing.
        Assert.Equal(0, Count(Plank));
        World.Type("tap UIMoveBuildingsInStorage.noButton", "wait 30", "tap Sawmill3");
        // Declining the move, waiting 30 s and tapping again collects the 3 planks of the
        // sawmill's recipe.
        Assert.Equal(3, Count(Plank));
    }

    [Fact]
    public void ViewsBordersAndTraffic()
    {
        Assert.Equal("sawmill_skeleton", Scene.Find("Sawmill3").GetComponent<SkeletonAnimation>().skeletonName);
        var house = Scene.Find("House2").GetComponent<HouseView>();
        Assert.Equal("House", Part("House2/TargetImage").GetComponent<SpriteRenderer>().sprite.name);
        house.SetFlip(true);
        // SetFlip(true) mirrors the house image with a local x scale of -1.
        Assert.Equal(-1, Part("House2/TargetImage").localScale.x);

        // 20 × 20 borders of 5-wide pieces: the back side (at z 20) shows the back sprite
        ZoneBorderFence[] pieces = Part("Area2/ZoneBorder").GetComponentsInChildren<ZoneBorderFence>();
        // A 20 × 20 area has 80 units of border, and 80 / 5 = 16 pieces: 4 at the back and 12 at
        // the front.
        Assert.Equal(16, pieces.Length);
        Assert.Equal(new[] { "fence_back", "fence_back", "fence_back", "fence_back" }, pieces.Where(p => p.transform.position.z == 20).Select(p => p.GetComponentInChildren<SpriteRenderer>().sprite.name).Take(4));
        Assert.Equal(12, pieces.Count(p => p.GetComponentInChildren<SpriteRenderer>().sprite.name == "fence_front"));

        // cars start along the road 4 s apart (the start is free by then); none while disabled
        World.Type("wait 4.05");
        TownUnitCar[] cars = Host.Objects.Select(o => o.GetComponent<TownUnitCar>()).Where(c => c != null && c.gameObject.activeSelf).ToArray();
        Assert.Single(cars);
        // At 4.05 s one car is active and still covers (-40, 0, -10); a second later it has moved
        // on.
        Assert.True(cars[0].Blocks(new Vector3(-40, 0, -10)));
        World.Type("wait 1");
        Assert.False(cars[0].Blocks(new Vector3(-40, 0, -10)));
        Assert.NotEmpty(Player.Current.Entities.GetEntities<EntityCitizen>());
        CarSpawner.Instance.IsEnabled = false;
        CitizenSpawner.Instance.IsEnabled = false;
        // With both spawners off, 60 s let every car and citizen leave, and none come back.
        World.Type("wait 60");
        Assert.DoesNotContain(Host.Objects, o => o.GetComponent<TownUnitCar>() != null && o.activeSelf);
        Assert.Empty(Player.Current.Entities.GetEntities<EntityCitizen>());
    }
}
