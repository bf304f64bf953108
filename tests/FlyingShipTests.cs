using System.Linq;
using Mimenia.SDK;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Items;
using Mimenia.SDK.Plugins;
using Mimenia.SDK.Quests;
using Mimenia.SDK.Tools;
using Mimenia.SDK.Tutorial;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static World;

public class FlyingShipTests
{
    const int Coins = 1, Gems = 2, Xp = 3, Wood = 10;

    static QuestManagerBoard Board { get { return Player.Current.BoardQuests; } }

    static FlyingShip Ship { get { return FlyingShip.instance; } }

    static Transform Part(string _path)
    {
        return Scene.Find("UIOrdersInterface").transform.Find(_path);
    }

    static string Text(Transform _part)
    {
        return _part.GetComponent<Text>().text;
    }

    static int Count(int _id)
    {
        return Player.Current.Items.ItemCount(_id);
    }

    /// <summary>
    /// A new game at level 2 with the port repaired and the intro's ship home.
    /// </summary>
    static void Home()
    {
        World.New();
        Give(Xp, 10);
        World.Type("tap Port7", "wait 12");
    }

    [Fact]
    public void AnOrderSentLeavesWithTheShipAndItsRewardComesBack()
    {
        Home();
        World.Type("tap FlyingShip", "wait 1");
        Assert.True(Opened("UIOrdersInterface"));
        QuestInfo order = Board.ActiveQuests[0];
        Give(Wood, order.tasks[0].itemCount);
        int coins = Count(Coins);

        World.Type("tap UIOrdersInterface.detailPanel.sendButton");
        Assert.False(Opened("UIOrdersInterface"));
        Assert.Equal(0, Count(Wood));
        Assert.Equal(QuestState.Complete, order.state);
        Assert.False(Ship.available);
        Assert.Equal(Clocks.time + 60, Ship.ReturnTime);

        World.Type("wait 61");
        Assert.True(Ship.available);
        Assert.Equal(coins + order.rewards[0].itemCount, Count(Coins));
        // a new order waits in its place
        Assert.DoesNotContain(order, Board.ActiveQuests);
        Assert.True(Board.ActiveQuests[0].time > Clocks.time);
    }

    [Fact]
    public void TheOrdersOpenPastTheLevelOnlyWithTheShipHome()
    {
        World.New();
        World.Type("wait 1", "open UIOrdersInterface");
        Assert.Equal("Level 2 needed", World.Text("SoaringText/text"));
        Give(Xp, 10);
        // the intro's ship is on its first trip, its collider off: busy, and a tap misses it
        World.Type("open UIOrdersInterface", "tap FlyingShip");
        Assert.Equal("The airship is busy", World.Text("SoaringText/text"));
        Assert.False(Opened("UIOrdersInterface"));
        // home, but the port is not repaired
        World.Type("wait 11", "tap FlyingShip");
        Assert.False(Opened("UIOrdersInterface"));
        World.Type("tap Port7", "tap FlyingShip", "wait 1");
        Assert.True(Opened("UIOrdersInterface"));

        // out with an order: its return time, and gems that bring it back now
        Give(Wood, 20);
        World.Type("tap UIOrdersInterface.detailPanel.sendButton", "wait 5", "open UIOrdersInterface");
        Assert.True(Opened("UITimer"));
        Assert.Equal("00:55", World.Text("UITimer/timeText"));
        World.Type("tap UITimer.speedUpButton");
        Assert.Equal(9, Count(Gems));
        Assert.Equal(-1, Ship.ReturnTime);
        World.Type("open UIOrdersInterface");
        Assert.Equal("The airship is busy", World.Text("SoaringText/text"));
        World.Type("wait 20");
        Assert.True(Ship.available);
    }

    [Fact]
    public void RowsFillOneByOneAndTheSelectedOrderShowsItsNeedsOrItsWait()
    {
        Home();
        // orders by the formulas: wood, the only item of the level, rewarded at its price of 10 coins
        foreach (QuestInfo quest in Board.ActiveQuests)
            Assert.Equal(new[] { Wood, 10 * quest.tasks[0].itemCount }, new[] { quest.tasks.Single().itemID, quest.rewards.Single(r => r.itemID == Coins).itemCount });
        QuestInfo[] orders = Board.ActiveQuests.ToArray();
        orders[0].tasks[0].itemCount = 9;
        orders[1].tasks[0].itemCount = 3;
        orders[2].time = Clocks.time + 30;
        Give(Wood, 3);

        World.Type("tap FlyingShip");
        Transform list = Part("orderList");
        Assert.Equal(1, list.GetComponent<GUIList>().count);
        World.Type("wait 1");
        Assert.Equal(3, list.GetComponent<GUIList>().count);
        Assert.Equal(new[] { false, true }, Enumerable.Range(1, 2).Select(i => list.GetChild(i).Find("checkMark").gameObject.activeSelf));
        Assert.False(list.GetChild(3).Find("activeFold").gameObject.activeSelf);
        // the first ready order: its rewards and its needs, with their check marks
        Assert.False(Part("timerPanel").gameObject.activeSelf);
        Assert.Equal("30", Text(Part("detailPanel/rewardList").GetChild(1).Find("countText")));
        Transform need = Part("detailPanel/needList").GetChild(1);
        Assert.Equal("3/3", Text(need.Find("countText")));
        Assert.Equal(ItemPrefab.GoodColor, need.Find("countText").GetComponent<Text>().color);
        Assert.True(need.Find("checkMark").gameObject.activeSelf);

        // a waiting order: its time left, its bar and the gems that end the wait
        list.GetChild(3).GetComponent<UIOrderItem>().OnPointerClick(null);
        Assert.False(Part("detailPanel").gameObject.activeSelf);
        Assert.Equal(new[] { "00:29", "1" }, new[] { Text(Part("timerPanel/timeText")), Text(Part("timerPanel/priceText")) });
        World.Type("wait 10");
        Assert.InRange(Part("timerPanel/slider").GetComponent<ExpSlider>().value, 0.3f, 0.4f);
        World.Type("tap UIOrdersInterface.timerPanel.speedUpButton", "wait 1");
        Assert.Equal(9, Count(Gems));
        Assert.Equal(0, orders[2].time);
        Assert.Equal("3/" + orders[2].tasks[0].itemCount, Text(Part("detailPanel/needList").GetChild(1).Find("countText")));

        // delete: a new order waits in its place, and the first ready order is shown again
        World.Type("tap UIOrdersInterface.detailPanel.deleteButton", "wait 1");
        Assert.DoesNotContain(orders[2], Board.ActiveQuests);
        Assert.True(Board.ActiveQuests[2].time > Clocks.time);
        Assert.Equal("3/3", Text(Part("detailPanel/needList").GetChild(1).Find("countText")));
    }

    [Fact]
    public void OrdersAndTheTripAreKeptAndARewardNotBroughtComesOnTheShipsTap()
    {
        Home();
        Give(Wood, 20);
        World.Type("tap FlyingShip", "wait 1", "tap UIOrdersInterface.detailPanel.sendButton");
        int[] counts = Board.ActiveQuests.Select(q => q.tasks[0].itemCount).ToArray();
        int coins = Count(Coins);
        long back = Ship.ReturnTime;

        // quit while the ship is out: it is still out at the start, back with the reward when its time is up
        World.Restart();
        Assert.Equal(counts, Board.ActiveQuests.Select(q => q.tasks[0].itemCount));
        Assert.Equal(QuestState.Complete, Board.ActiveQuests[0].state);
        World.Type("wait 1", "open UIOrdersInterface");
        Assert.False(Ship.available);
        Assert.Equal(Clocks.SecToTime(back - Clocks.time), World.Text("UITimer/timeText"));
        World.Type("tap UITimer.closeButton");
        Host.Run(back - Clocks.time - 1);
        Assert.False(Ship.available);
        World.Type("wait 2");
        Assert.True(Ship.available);
        Assert.True(Count(Coins) > coins);

        // an order complete with the ship home (its trip ended while the game was closed): the tap hands out the reward
        coins = Count(Coins);
        Board.ActiveQuests[1].state = QuestState.Complete;
        World.Type("tap FlyingShip");
        Assert.False(Opened("UIOrdersInterface"));
        Assert.True(Count(Coins) > coins);
        Assert.Equal(QuestState.Active, Board.ActiveQuests[1].state);
        World.Type("tap FlyingShip");
        Assert.True(Opened("UIOrdersInterface"));
    }

    [Fact]
    public void TheIntroStartsTheShipAndGoesOn()
    {
        World.New();
        World.Type("wait 1");
        Assert.Null(TutorialBase.Playing);
        Assert.False(Ship.available);
        World.Type("wait 11");
        Assert.True(Ship.available);
        Assert.Equal(new Vector3(-20, 10, 30), Ship.transform.position);

        // without a port the step completes all the same
        Player.Current.Entities.GetEntity<EntityPort>().Destroy();
        var step = new GameObject("step").AddComponent<TutorialActionStartShip>();
        step.Run();
        Assert.True(step.IsComplete);
        Assert.True(Ship.available);
    }
}
