using System;
using System.Collections.Generic;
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

public class QuestTests
{
    const int FirstSteps = 1, Sawmill = 2, PrinceSword = 3, Tidy = 4, Harbor = 5, Fair = 6, Cleanup = 7, Rails = 8;
    const int Coins = 1, Gems = 2, Xp = 3, Wood = 10;

    static CBQuestManager Quests { get { return Player.Current.Quests; } }

    static QuestData Quest(int _id)
    {
        return QuestDatabase.Instance[_id];
    }

    [Fact]
    public void QuestListsBeginFromTheNoticeAndAreKept()
    {
        World.New();
        // the intro tutorial plays first, and no quest begins meanwhile
        Assert.NotNull(TutorialBase.Playing);
        Assert.Null(Quests.GetActive(Quest(FirstSteps)));

        World.Type("wait 1");
        // Story begins its quest at once; Character's waits in the notice; the finished stage's reward waits
        Assert.NotNull(Quests.GetActive(Quest(FirstSteps)));
        Assert.Equal("PrinceSword", Text("UIQuestNotification/questText"));
        Assert.Equal("FirstSteps", Text("UIQuestNotification/rewardText"));

        World.Type("tap UIQuestNotification.claimButton");
        Assert.Equal(new[] { 120, 2 }, new[] { Player.Current.Items.Coins.Count, Player.Current.level });
        Assert.True(Quests.IsComplete(Quest(FirstSteps)));
        // at level 2 with FirstSteps done, Generic's Sawmill queues behind the Character quest
        Assert.Same(Quest(PrinceSword), Quests.QuestPending);
        Assert.True(Quests.QuestsGeneric.IsQuestPending(Quest(Sawmill)));

        World.Type("tap UIQuestNotification.beginButton", "tap UIQuestNotification.claimButton");
        Assert.Equal(11, Player.Current.Items.Gems.Count);
        Assert.Equal("Gift", Quests.GetActive(Quest(PrinceSword)).Active.name);
        Assert.Same(Quest(Sawmill), Quests.QuestPending);
        QuestData[] order = Quests.QuestsGeneric.Quests;

        int ends = 0;
        Action<string, int> ended = (_name, _number) => ends++;
        QuestActions.OnGlobalQuestActionEnd += ended;
        World.Restart();
        QuestActions.OnGlobalQuestActionEnd -= ended;
        Assert.True(Quests.IsComplete(Quest(FirstSteps)));
        // the finished stage's reward waits again, its end not told again
        Assert.Equal("Gift", Quests.GetActive(Quest(PrinceSword)).Active.name);
        Assert.Equal("PrinceSword", Text("UIQuestNotification/rewardText"));
        Assert.Equal(0, ends);
        Assert.Same(Quest(Sawmill), Quests.QuestPending);
        Assert.Equal(order.Select(q => q.id), Quests.QuestsGeneric.Quests.Select(q => q.id));
    }

    [Fact]
    public void ListsKeepTheirTimeoutCapsAndPriorities()
    {
        List<string> heads = new List<string>();
        Action<QuestData> pending = q => heads.Add(q.name);
        CBQuestManager.OnQuestPending += pending;
        try
        {
            World.New();
            World.Type("wait 1", "tap UIQuestNotification.claimButton");
            // Tidy's objective has under 3 pieces of garbage: skipped, and recorded done
            Assert.True(Quests.QuestsGeneric.IsComplete(Quest(Tidy)));
            Assert.Null(Quests.GetActive(Quest(Tidy)));
            // Harbor follows FirstSteps once the Story list's timeout (60 s from FirstSteps' start) is over
            Assert.Null(Quests.GetActive(Quest(Harbor)));
            // planks need Harbor begun (below Harbor's level + 2)
            ItemData plank = (ItemData)ItemDatabase.instance[11];
            Assert.False(plank.CanBeProduced(Player.Current));
            World.Type("wait 60");
            Assert.NotNull(Quests.GetActive(Quest(Harbor)));
            Assert.True(plank.CanBeProduced(Player.Current));

            // three quests active or pending at most: at level 3 the Special Fair waits
            Give(Xp, 20);
            Assert.Equal(3, Player.Current.level);
            Assert.False(Quests.QuestsSpecial.IsQuestPending(Quest(Fair)));
            World.Type("tap UIQuestNotification.claimButton", "tap UIQuestNotification.beginButton");
            // then it queues ahead of Generic's Sawmill, and the new head is announced
            Assert.Same(Quest(Fair), Quests.QuestPending);
            Assert.True(Quests.QuestsGeneric.IsQuestPending(Quest(Sawmill)));
            Assert.Equal(new[] { "PrinceSword", "Fair" }, heads);

            // a quest without stages pays its own reward as it ends
            int coins = Player.Current.Items.Coins.Count;
            World.Type("tap UIQuestNotification.beginButton");
            Assert.Equal(coins + 30, Player.Current.Items.Coins.Count);
            Assert.True(Quests.IsComplete(Quest(Fair)));
        }
        finally
        {
            CBQuestManager.OnQuestPending -= pending;
        }
    }

    [Fact]
    public void ALoadWhileTheTimeoutRunsLeavesTheListFreeToBegin()
    {
        World.New();
        World.Type("wait 1", "tap UIQuestNotification.claimButton");
        Assert.Null(Quests.GetActive(Quest(Harbor)));
        // the load stops Story's timeout with the other timers, so it no longer holds the list back
        Player.Current.Save();
        Player.Current.Load();
        World.Type("wait 60");
        Assert.NotNull(Quests.GetActive(Quest(Harbor)));
    }

    [Fact]
    public void GenericRestartsAnHourAfterItRunsOut()
    {
        World.New();
        World.Type("wait 1", "tap UIQuestNotification.claimButton", "tap UIQuestNotification.beginButton", "tap UIQuestNotification.beginButton");
        Assert.True(Quests.GetReward(Quests.GetActive(Quest(Sawmill))));
        Assert.False(Quests.QuestsGeneric.IsQuestPending(Quest(Sawmill)));

        World.Type("wait 3590");
        Assert.False(Quests.QuestsGeneric.IsQuestPending(Quest(Sawmill)));
        World.Type("wait 10");
        Assert.True(Quests.QuestsGeneric.IsQuestPending(Quest(Sawmill)));
    }

    [Fact]
    public void PrinceShowsTheSwordAndTheDeskFollowsQuests()
    {
        World.New();
        Assert.False(Shown("Prince/sword"));
        World.Type("wait 1", "tap UIQuestNotification.claimButton", "tap UIQuestNotification.beginButton", "tap UIQuestNotification.claimButton");
        // the Gift (50 wood) does not fit in the storage beside its 5 wood: refused
        World.Type("tap UIQuestNotification.claimButton");
        Assert.True(Opened("UIExtendStorageInterface"));
        Assert.False(Shown("Prince/sword"));
        Player.Current.Items.RemoveItem(new Item(Wood, 5), null, StatisticTag.LoadItem);
        World.Type("tap UIQuestNotification.claimButton");
        Assert.Equal(50, Player.Current.Items.ItemCount(Wood));
        Assert.True(Shown("Prince/sword"));
        World.Restart();
        Assert.True(Shown("Prince/sword"));

        // the desk shows the board's orders from their load on: not ready, ready (the player holds their items),
        // complete, and a new order in place of the one taken
        Assert.Equal(new[] { "quest_ready", "quest_ready", "quest_ready" }, Icons());
        QuestManagerBoard board = Player.Current.BoardQuests;
        board.forceReject(board.ActiveQuests[0]);
        Assert.Equal("quest_active", Icons()[0]);
        board.ActiveQuests.Clear();
        board.ActiveQuests.Add(new QuestInfo { state = QuestState.Active, tasks = new List<QuestTask> { new QuestTask { itemID = Wood, itemCount = 60 } } });
        board.ActiveQuests.Add(new QuestInfo { state = QuestState.Active, tasks = new List<QuestTask> { new QuestTask { itemID = Wood, itemCount = 1 } } });
        board.ActiveQuests.Add(new QuestInfo { state = QuestState.Complete, tasks = new List<QuestTask> { new QuestTask { itemID = Wood, itemCount = 1 } } });
        World.Type("wait 0.1");
        Assert.Equal(new[] { "quest_active", "quest_ready", "quest_complete" }, Icons());
        board.hideQuests = true;
        Give(Wood, 1);
        Assert.Equal(new string[] { null, null, null }, Icons());
        board.hideQuests = false;
        Give(Wood, 10);
        World.Type("wait 0.1");
        Assert.Equal("quest_ready", Icons()[0]);
    }

    [Fact]
    public void ObjectivesCountGarbageAndWaitForTheRailway()
    {
        World.New();
        World.Type("wait 1", "tap UIQuestNotification.claimButton", "wait 60", "tap UIQuestNotification.claimButton", "wait 60");
        QuestActionsOrder cleanup = Quests.GetActive(Quest(Cleanup));
        // each piece of garbage removed counts; done at three
        World.Type("tap Garbage5", "tap Garbage9");
        Assert.False(cleanup.Active.IsComplete());
        Assert.Equal(6, cleanup.Active.AllObjectives[0].GetCost());
        World.Type("tap Garbage10");
        Assert.True(cleanup.Active.IsComplete());
        // the stage's reward and the bonus per click (0.5 coin for each of the cost's 6)
        int coins = Player.Current.Items.Coins.Count;
        World.Type("tap UIQuestNotification.claimButton");
        Assert.Equal(coins + 3, Player.Current.Items.Coins.Count);

        World.Type("wait 60");
        QuestActionsOrder rails = Quests.GetActive(Quest(Rails));
        Assert.False(rails.Active.IsComplete());
        World.Type("tap Railway6");
        Assert.True(rails.Active.IsComplete());
        Assert.Equal("Rails", Text("UIQuestNotification/rewardText"));
    }

    static string[] Icons()
    {
        return Scene.Find("Desk").GetComponent<DeskController>().Icons.Select(r => r.sprite != null ? r.sprite.name : null).ToArray();
    }

    [Fact]
    public void TutorialRunsItsStepsInOrderThenBeginsTheLists()
    {
        List<string> log = new List<string>();
        Action<TutorialBase, int> next = (t, step) => log.Add(t.name + " " + step + " " + t.Stage.name);
        Action<TutorialBase> stop = t => log.Add("stop " + CarSpawner.Instance.IsEnabled + CitizenSpawner.Instance.IsEnabled);
        TutorialBase.OnGlobalContinueEvent += next;
        TutorialBase.OnGlobalStopEvent += stop;
        try
        {
            World.New();
            // the traffic is stopped step by step, then started again
            Assert.False(CarSpawner.Instance.IsEnabled);
            Assert.True(CitizenSpawner.Instance.IsEnabled);
            World.Type("wait 0.1");
            Assert.False(CitizenSpawner.Instance.IsEnabled);
            World.Type("wait 1");
            Assert.Equal(new[] { "Intro 0 Quiet", "Intro 1 Traffic", "stop TrueTrue" }, log);
            Assert.Null(TutorialBase.Playing);
            Assert.NotNull(Quests.GetActive(Quest(FirstSteps)));

            // a saved game does not play it again; a version change that stores a building plays its cutscene
            World.Restart();
            Assert.Null(TutorialBase.Playing);
            Assert.Equal(3, log.Count);
            PlayerPrefs.SetString("dataVersion", "0.9");
            World.Restart();
            Assert.Equal("Moved 0 Storage", log[3]);
        }
        finally
        {
            TutorialBase.OnGlobalContinueEvent -= next;
            TutorialBase.OnGlobalStopEvent -= stop;
        }
    }

    [Fact]
    public void FestivalRunsItsTimeAndIsExtended()
    {
        World.New();
        Quests.StartFestival();
        Assert.Equal(2f, CBQuestManager.currentFestivalMultiplier);
        Assert.True(Part("FestivalFireworks/particles").GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal(Clocks.time + 300, Quests.FestivalEndTime);

        // the extension's price rises by 5 gems a level from level 1; the running festival takes its added time
        Assert.Equal(10, Quests.FestivalSpeedUp);
        Give(Xp, 10);
        Assert.Equal(15, Quests.FestivalSpeedUp);
        Quests.FestivalEndTime += Quests.addedFestivalTime;

        // every tenth collect during the festival plays the fireworks
        ParticleSystem fireworks = Part("FestivalFireworks/particles").GetComponent<ParticleSystem>();
        for (int i = 1; i <= 10; i++)
        {
            World.Type("wait 30", "tap Sawmill3");
            Assert.Equal(i == 10, fireworks.isPlaying);
        }
        Assert.True(Quests.IsFestivalActive());
        World.Type("wait 121");
        Assert.Equal(1f, CBQuestManager.currentFestivalMultiplier);
        Assert.False(Quests.IsFestivalActive());
    }

    static string[] CarQuestNames()
    {
        return Quests.CarQuests.Select(q => q.Name).ToArray();
    }

    [Fact]
    public void DeliveryStationIsRepairedAndItsQuestsAreDrawnAndKept()
    {
        World.New();
        World.Type("wait 1", "tap DeliveryStation");
        // the repair takes 8 wood and 50 coins: the 3 wood missing are offered for 3 gems
        Assert.Equal("3", Text("UIDefaultNeedItem/priceText"));
        World.Type("tap UIDefaultNeedItem.confirmButton");
        Assert.True(Shown("DeliveryStation/repairedView"));
        Assert.Equal(new[] { 50, 7, 0 }, new[] { Player.Current.Items.Coins.Count, Player.Current.Items.Gems.Count, Player.Current.Items.ItemCount(Wood) });

        // level 1 gives two quests: the premade one, then one of the items the storage keeps (it holds none now)
        World.Type("tap DeliveryStation");
        Assert.Equal("2 Wood", Text("UICarQuests/quests/quest0/itemsText"));
        Assert.NotEqual("", Text("UICarQuests/quests/quest1/itemsText"));
        Assert.Equal(2, CarQuestNames().Distinct().Count());

        Give(Wood, 12);
        World.Type("tap UICarQuests.quests.quest1.deleteButton", "tap UICarQuests.quests.quest0.takeButton", "wait 30");
        Assert.Contains("00:3", Text("UICarQuests/deliveryTimer/timeText"));
        string[] names = CarQuestNames();
        World.Restart();
        Assert.Equal(names, CarQuestNames());
        Assert.Same(Quests.CarQuests[0], Quests.ActiveCarQuest);
        Assert.True(Quests.DeletedCarQuestsManager.ContainsKey(Quests.CarQuests[1]));
        // the deleted quest comes back once its minute is over
        World.Type("wait 62");
        Assert.Empty(Quests.DeletedCarQuestsManager);

        // the taken quest is sent with its items, for coins and experience by their price; the other stays, and a
        // special quest of the wood overflowing (10 or more) takes the free place
        CarQuestInfo kept = Quests.CarQuests[1];
        World.Type("tap DeliveryStation", "tap UICarQuests.sendButton");
        Assert.Equal(new[] { 70, 10 }, new[] { Player.Current.Items.Coins.Count, Player.Current.Items.ItemCount(Wood) });
        Assert.Null(Quests.ActiveCarQuest);
        Assert.Same(kept, Quests.CarQuests[0]);
        Assert.True(Quests.CarQuests[1].IsSpecialQuest);
        Assert.Equal(Wood, Quests.CarQuests[1].tasks[0].Item.id);
        // at level 3 the table gives three
        Give(Xp, 30);
        World.Type("tap UICarQuests.closeButton", "tap DeliveryStation");
        Assert.Same(kept, Quests.CarQuests[0]);
        Assert.Equal(3, Quests.CarQuests.Count);
    }
}
