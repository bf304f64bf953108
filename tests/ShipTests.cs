/*
 * Plays the steamship cycle: a new game reaches level 2 by claiming the first quest, the wharf
 * ship is repaired, tourists land, buy, board and leave a reward, and the ship can be sped up and
 * upgraded while away. Docked replays the repair script that most tests share. Quests and Tourists
 * read the current player on each access, so they follow restarts. Give, Part, Shown and Text come
 * from World through the using static, and the checks depend on the order and timing of the
 * World.Type steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mimenia.SDK;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Items;
using Mimenia.SDK.Plugins;
using Mimenia.SDK.Tools;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static World;

public class ShipTests
{
    const int Coins = 1, Gems = 2, Wood = 10, Plank = 11;
    /// <summary>
    /// The shop window's task items are copies of its template, which Unity names with a (Clone)
    /// suffix; dragging one fills the tourist's request.
    /// </summary>
    const string Recipe = "drag UIShopInTouristZoneInterface.taskItems.template(Clone)";

    static CBQuestManager Quests { get { return Player.Current.Quests; } }

    static List<EntityTourist> Tourists { get { return Player.Current.Entities.GetEntities<EntityTourist>(); } }

    /// <summary>
    /// A new game at level 2 (the first quest's reward), the ship repaired with gems for the missing wood, and its
    /// tourists landed.
    /// </summary>
    static void Docked()
    {
        World.New();
        World.Type("wait 1", "tap UIQuestNotification.claimButton", "tap Wharf11", "tap UIRepairShip.repairButton",
            "tap UIDefaultNeedItem.confirmButton", "wait 25");
    }

    [Fact]
    public void SteamshipBringsTouristsWhoBuyAndLeavesItsReward()
    {
        World.New();
        World.Type("tap Wharf11", "wait 1.5");
        // Before the first quest's reward the player is still below level 2, so the wharf tap only
        // floats this message and repairs nothing.
        Assert.Equal("Level 2 needed", Text("SoaringText/text"));
        Assert.False(Quests.ShipIsRepaired);

        World.Type("wait 1", "tap UIQuestNotification.claimButton", "tap Wharf11", "tap UIRepairShip.repairButton",
            "tap UIDefaultNeedItem.confirmButton", "wait 25");
        Assert.True(Quests.ShipIsRepaired);
        // Three of the ten starting gems paid for the missing wood, leaving 7.
        Assert.Equal(7, Player.Current.Items.Gems.Count);
        Assert.True(Steamship.instance.available);
        Assert.Equal(3, Tourists.Count);

        // a request is one to three of a good of the player's level: wood or planks
        Give(Wood, 10);
        Give(Plank, 10);
        World.Type("tap Tourist0");
        // the customer's model, shown upright
        Assert.Equal(Quaternion.identity, Part("UIShopInTouristZoneInterface/myPrefab").GetChild(0).rotation);
        World.Type(Recipe);
        Assert.False(Shown("UIShopInTouristZoneInterface"));
        Assert.Equal(1, Quests.ShipRewardItem.Count);
        // The 20 given, less the one to three taken by the single request, leaves 17 to 19 across
        // the two goods, and that one sale put one item in the ship's reward.
        Assert.InRange(Player.Current.Items.ItemCount(Wood) + Player.Current.Items.ItemCount(Plank), 17, 19);

        // the dock time runs out: the tourists board, the ship leaves and the wharf shows the reward
        World.Type("wait 240");
        Assert.Empty(Tourists);
        Assert.False(Steamship.instance.available);
        Assert.True(Shown("Wharf11/bubble"));
        int coins = Player.Current.Items.Coins.Count;
        World.Type("tap Wharf11");
        // The one reward item pays out as one coin on the wharf tap, which also hides the bubble.
        Assert.Equal(coins + 1, Player.Current.Items.Coins.Count);
        Assert.False(Shown("Wharf11/bubble"));
    }

    [Fact]
    public void TouristsBuyTheirCountThenBoardAndTheShipLeavesEarly()
    {
        Docked();
        long dockEnd = Quests.currentShipTimer;
        int sales = 0;
        foreach (EntityTourist tourist in Tourists)
        {
            // Each tourist lands wanting three to five sales, and the inner loop makes exactly
            // that many.
            Assert.InRange(tourist.ItemCounter, 3, 5);
            for (int left = tourist.ItemCounter; left > 0; left--)
            {
                // a request of one to three of a good of the player's level
                var task = tourist.Quest.tasks.Single();
                Assert.InRange(task.itemCount, 1, 3);
                Assert.True(((ItemData)ItemDatabase.instance[task.itemID]).Level <= Player.Current.level);
                Assert.True(tourist.TryCompleteQuest());
                sales++;
                Assert.Null(tourist.Quest);
                Assert.False(tourist.TryCompleteQuest());
                // The wait must bring the next request, since the loop reads Quest.tasks again at
                // its top and would throw on a null Quest.
                World.Type("wait 5");
            }
            // the last sale sends it back to the wharf, with no new request
            Assert.Null(tourist.Quest);
            Assert.Same(Wharf.Instance.EntityWharf, tourist.Target);
        }
        // Each completed request adds one reward item, so the reward count equals the sales.
        Assert.Equal(sales, Quests.ShipRewardItem.Count);

        World.Type("wait 60");
        Assert.Empty(Tourists);
        // With everyone aboard, the ship leaves early: the clock is still before the saved dock
        // end, yet the timer is already below zero.
        Assert.True(Clocks.time < dockEnd);
        Assert.True(Quests.currentShipTimer < 0);
        Assert.False(Steamship.instance.available);
        Assert.True(Shown("Wharf11/bubble"));
    }

    [Fact]
    public void ShipTapShowsTheBoatItsSpeedUpAndUpgradeWhileAway()
    {
        Docked();
        World.Type("tap Wharf11");
        // While the ship is docked, its tap does not open the boat window.
        Assert.False(Shown("UITouristBoatInterface"));

        // no sale: the ship leaves with no reward, and its tap shows the boat window
        World.Type("wait 240", "tap Wharf11");
        Assert.False(Shown("Wharf11/bubble"));
        Assert.True(Shown("UITouristBoatInterface"));
        // The time text is AbsShipTimer less the clock, while the price comes from
        // GamePricing.SpeedUpPrice given AbsShipTimer itself.
        Assert.Equal(Clocks.SecToTime(Quests.AbsShipTimer - Clocks.time), Text("UITouristBoatInterface/timeText"));
        Assert.Equal(GamePricing.SpeedUpPrice(Quests.AbsShipTimer).ToString(), Text("UITouristBoatInterface/priceText"));
        Assert.Equal("Capacity: 3", Text("UITouristBoatInterface/countText"));
        Assert.True(Shown("UITouristBoatInterface/upgradeButton"));

        // the upgrade takes the repair items (the missing ones for gems)
        Give(Gems, 20);
        // The 20 gems cover the missing upgrade items at the confirm dialog, and the upgrade lifts
        // capacity from 3 to 5 at level 2.
        World.Type("tap UITouristBoatInterface.upgradeButton", "tap UIDefaultNeedItem.confirmButton");
        Assert.Equal(2, Quests.currentShipLevel);
        Assert.Equal(5, Quests.currentShipCapacity);

        World.Type("tap Wharf11");
        Assert.Equal("Capacity: 5", Text("UITouristBoatInterface/countText"));
        Assert.Equal("Level 2", Text("UITouristBoatInterface/levelText"));
        Assert.False(Shown("UITouristBoatInterface/upgradeButton"));
        int gems = Player.Current.Items.Gems.Count;
        // The price shown in the window is exactly what couseNowButton takes from the gems.
        int price = int.Parse(Text("UITouristBoatInterface/priceText"));
        World.Type("tap UITouristBoatInterface.couseNowButton");
        Assert.Equal(gems - price, Player.Current.Items.Gems.Count);
        Assert.False(Shown("UITouristBoatInterface"));

        // on its way back: its tap says so; then five tourists land
        World.Type("tap Wharf11", "wait 1.5");
        Assert.Equal("The ship is on its way", Text("SoaringText/text"));
        // The sped-up ship lands 30 s later with its new capacity of 5 tourists.
        World.Type("wait 30");
        Assert.True(Steamship.instance.available);
        Assert.Equal(5, Tourists.Count);
    }

    [Fact]
    public void TouristsAshoreAreSavedWithTheirCountersAndRestored()
    {
        Docked();
        Give(Wood, 10);
        Give(Plank, 10);
        World.Type("tap Tourist0", Recipe, "wait 5");
        EntityTourist first = Tourists.First(t => t.ViewObject.name == "Tourist0");

        // cancel rejects the request: no sale
        World.Type("tap Tourist0");
        Assert.True(Shown("UIShopInTouristZoneInterface"));
        // Cancelling drops the request without a sale, so the reward stays at one item.
        World.Type("tap UIShopInTouristZoneInterface.cancelButton");
        Assert.False(Shown("UIShopInTouristZoneInterface"));
        Assert.Null(first.Quest);
        Assert.Equal(1, Quests.ShipRewardItem.Count);

        // Counters are sorted so they compare as values, since tourists are not matched one to one
        // across the restart.
        int[] counters = Tourists.Select(t => t.ItemCounter).OrderBy(c => c).ToArray();
        World.Restart();
        World.Type("wait 15");
        Assert.True(Steamship.instance.available);
        // Fifteen seconds lands the tourists again; each keeps its counter and gets a new request,
        // and the one sale's reward is still there.
        Assert.Equal(counters, Tourists.Select(t => t.ItemCounter).OrderBy(c => c).ToArray());
        Assert.All(Tourists, t => Assert.NotNull(t.Quest));
        Assert.Equal(1, Quests.ShipRewardItem.Count);
    }

    [Fact]
    public void UpgradeWindowListsTheNeedsAndRunsItsCallbackThenCloses()
    {
        World.New();
        int upgrades = 0;
        // Two needs fill two list rows and leave both level texts disabled; closing never runs the
        // callback.
        UIUpgradeTouristBoatInterface.Show(new[] { new Item(Wood, 8), new Item(Coins, 50) }, () => upgrades++);
        GUIList needs = Part("UIUpgradeTouristBoatInterface/needsPrefab").GetComponent<GUIList>();
        Assert.Equal(2, needs.count);
        Assert.False(Part("UIUpgradeTouristBoatInterface/currentLevel").GetComponent<Text>().enabled);
        Assert.False(Part("UIUpgradeTouristBoatInterface/nextLevel").GetComponent<Text>().enabled);
        World.Type("tap UIUpgradeTouristBoatInterface.closeButton");
        Assert.Equal(0, upgrades);

        // Set refills the same window and list, and the level 3 fills the capacity text and names
        // 4 as the upgrade target.
        GUIManager.Instance.GetWindow<UIUpgradeTouristBoatInterface>().Set(new[] { new Item(Wood, 8) }, () => upgrades++, 3);
        Assert.Equal(1, needs.count);
        Assert.Equal("Capacity: 3", Text("UIUpgradeTouristBoatInterface/currentLevel"));
        Assert.Equal("Upgrade to 4", Text("UIUpgradeTouristBoatInterface/nextLevel"));
        // The upgrade button runs the callback once and then closes the window.
        World.Type("tap UIUpgradeTouristBoatInterface.upgradeButton");
        Assert.Equal(1, upgrades);
        Assert.False(Shown("UIUpgradeTouristBoatInterface"));
    }
}
