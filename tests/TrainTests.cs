using System.Linq;
using Mimenia.SDK;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Items;
using Mimenia.SDK.Plugins;
using Mimenia.SDK.Quests;
using Mimenia.SDK.Tools;
using Xunit;
using static World;

public class TrainTests
{
    const int Coins = 1, Xp = 3, Wood = 10, Plank = 11, Saw = 20;

    static CBQuestManager Quests { get { return Player.Current.Quests; } }

    static Carriage Carriage(int _index)
    {
        return Train.instance.Carriages[_index];
    }

    /// <summary>
    /// At level 5 the railway is repaired: the train is summoned, and is at the station with its first rewards.
    /// </summary>
    static void Arrive()
    {
        World.New();
        Give(Xp, 100);
        World.Type("tap Railway6", "wait 12");
    }

    /// <summary>
    /// The carriage's item is given and the carriage tapped: it is paid into the train.
    /// </summary>
    static void Load(int _carriage)
    {
        Item item = Quests.TrainQuest.tasks[_carriage].Item;
        Give(item.id, item.Count);
        World.Type("tap Train.Carriages." + _carriage);
    }

    static bool TaskShown(int _carriage)
    {
        return Carriage(_carriage).Text.transform.parent.gameObject.activeSelf;
    }

    [Fact]
    public void TrainTakesItsTasksLeavesAndBringsTheRewards()
    {
        Arrive();
        // two carriages hold the first rewards, the third nothing
        Assert.Equal(new[] { true, true, false }, Train.instance.Carriages.Select(c => c.ImageGold.activeSelf));
        World.Type("tap Train.Carriages.0");
        Assert.Equal(150, Player.Current.Items.Coins.Count);

        // each carriage shows its task, have/need, bad until there is enough
        OtherQuestTask[] tasks = Quests.TrainQuest.tasks;
        Item need = tasks[0].Item;
        Give(need.id, need.Count - 1 - Player.Current.Items.ItemCount(need.id));
        Assert.Equal((need.Count - 1) + "/" + need.Count, Carriage(0).Text.text);
        Assert.Equal(ItemPrefab.BadColor, Carriage(0).Text.color);
        Give(need.id, 1);
        Assert.Equal(ItemPrefab.GoodColor, Carriage(0).Text.color);

        World.Type("tap Train.Carriages.0");
        Assert.Equal(0, Player.Current.Items.ItemCount(need.id));
        Assert.False(TaskShown(0));
        Load(1);
        Load(2);
        // all done: away for the road time of one collected trip, carrying the tasks' rewards
        Assert.False(Train.instance.available);
        Assert.Equal(tasks.Select(t => t.RewardItems), Quests.TrainBonus);
        Assert.Equal(300, Quests.AbsTrainTimer - Clocks.time);

        World.Type("wait 60", "tap Railway6");
        Assert.Equal("04:00", Text("UISpeedUpTrain/timeText"));
        Assert.Equal("4", Text("UISpeedUpTrain/speedUpPriceText"));
        // it comes back with one carriage more, in place of the ones it had
        Quests.trainCarriageCount = 4;
        World.Type("tap UISpeedUpTrain.couseNowButton", "wait 12");
        Assert.Equal(4, UnityEngine.Host.Objects.Count(o => o.GetComponent<Carriage>() != null));
        Assert.Equal(6, Player.Current.Items.Gems.Count);
        Assert.True(Train.instance.available);
        Assert.True(Carriage(2).ImageGold.activeSelf);

        int coins = Player.Current.Items.Coins.Count;
        World.Type("tap Train.Carriages.2");
        Assert.Equal(coins + tasks.Sum(t => t.RewardItems[0].Count), Player.Current.Items.Coins.Count);
        Assert.Empty(Quests.TrainBonus);
        Assert.True(TaskShown(2));
    }

    [Fact]
    public void DoneTasksAndCarriedRewardsAreKept()
    {
        Arrive();
        World.Type("tap Train.Carriages.0");
        Load(1);

        World.Restart();
        // the train comes back to the station with the quest as it was
        World.Type("wait 31");
        Assert.Equal(OtherQuestState.unavailable, Quests.TrainQuest.tasks[1].State);
        Assert.False(TaskShown(1));
        Assert.True(TaskShown(0));
        Load(0);
        Load(2);

        World.Restart();
        // on the road with its rewards, it comes back when its time is up
        Assert.Equal(3, Quests.TrainBonus.Count);
        World.Type("wait 320");
        Assert.False(Train.instance.available);
        World.Type("wait 50");
        Assert.True(Train.instance.available);
        Assert.True(Carriage(0).ImageGold.activeSelf);
    }

    [Fact]
    public void RailwayTellsOrCollectsWhileTheTrainIsNotAway()
    {
        World.New();
        Give(Xp, 100);
        UISpeedUpTrain window = GUIManager.Instance.GetWindow<UISpeedUpTrain>();
        // coming back: a notice
        World.Type("tap Railway6", "tap Railway6");
        Assert.False(window.IsOpened);
        Assert.Equal("The train is coming back", Text("SoaringText/text"));

        // at the station with rewards: they are collected, unless the storage is full
        World.Type("wait 12");
        Give(Wood, 50);
        World.Type("tap Railway6");
        Assert.True(GUIManager.Instance.GetWindow<UIExtendStorageInterface>().IsOpened);
        Assert.Equal(2, Quests.TrainBonus.Count);
        Player.Current.Items.RemoveItems(new[] { new Item(Wood, 50) }, null, StatisticTag.QUEST);
        World.Type("tap Railway6");
        Assert.Empty(Quests.TrainBonus);
        Assert.False(window.IsOpened);
    }

    [Fact]
    public void TrainQuestAsksForDifferentItemsThePlayerCanProduce()
    {
        World.New();
        Give(Xp, 10);
        // at level 2 only wood: the saw needs level 3, planks the Harbor quest
        OtherQuestInfo quest = Player.Current.CamelcadeQuests.GenerateQuestMulti(TaskDatabase.instance[2], 3);
        Assert.Equal(new[] { Wood }, quest.tasks.Select(t => t.Item.id));

        Give(Xp, 90);
        quest = Player.Current.CamelcadeQuests.GenerateQuestMulti(TaskDatabase.instance[2], 3);
        Assert.Equal(new[] { Wood, Plank, Saw }, quest.tasks.Select(t => t.Item.id).OrderBy(i => i));
        // coins at the item's price and experience at its own, by the count
        foreach (OtherQuestTask task in quest.tasks)
        {
            Assert.Equal(new[] { Coins, Xp }, task.RewardItems.Take(2).Select(r => r.id));
            Assert.Equal(task.Item.Data.BasicPrice * task.Item.Count, task.RewardItems[0].Count);
            Assert.Equal((int)task.Item.Data.ExpOnUse * task.Item.Count, task.RewardItems[1].Count);
        }
    }
}
