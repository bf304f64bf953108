/*
 * Checks the analytics events that the game logs, read from FirebaseAnalytics.Logged in the order
 * they came. Events lists their names, and Parameters joins the parameters of the latest event
 * with a given name as name=value pairs. Each test starts from a new game.
 */
using System.Linq;
using Firebase.Analytics;
using Mimenia.SDK;
using Mimenia.SDK.Items;
using Mimenia.SDK.Plugins;
using TapjoyUnity;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class StatisticsTests
{
    const int Coins = 1, Xp = 3;

    public StatisticsTests()
    {
        World.New();
    }

    static string[] Events()
    {
        return FirebaseAnalytics.Logged.Select(e => e.Key).ToArray();
    }

    static string Parameters(string _event)
    {
        // Last throws if no event of that name was logged, so a missing event fails the test here.
        return string.Join(" ", FirebaseAnalytics.Logged.Last(e => e.Key == _event).Value.Select(p => p.Name + "=" + p.Value));
    }

    [Fact]
    public void GameEventsAreLoggedWithTheirParameters()
    {
        // the load, the intro tutorial's first step and, a second on, the first quest's stage
        World.Type("wait 1");
        Assert.Equal("level=1 Coins=100 Gems=10", Parameters("load_complete"));
        Assert.Equal("0", FirebaseAnalytics.UserProperties["friends"]);
        Assert.Contains("T_INTRO_0_QUIET_s1", Events());
        Assert.Contains("end_Welcome_0", Events());

        // a level-up with its first-session copy, then a quarter of the next level
        World.Type("tap UIQuestNotification.claimButton");
        Assert.Equal(new[] { "level_up", "level_got_2", "level_got_2_s1" }, Events().Where(e => e.StartsWith("level_")));
        Player.Current.Items.AddItem(new Item(Xp, 5), null, StatisticTag.QUEST);
        // The 5 experience reaches the first quarter of level 2, and coins show 120, which is 20
        // above the 100 at load.
        Assert.Equal("level=2 Coins=120 Gems=10", Parameters("quater_2_1_s1"));

        // buying in the shop spends coins and confirms a building
        World.Type("open ShopWindow", "tap ShopWindow.list.House");
        // The house costs 40 coins, logged as a spend tagged BUILD and then confirmed as
        // BUILD_House.
        Assert.Equal("virtual_currency_name=Coins value=40 item_name=BUILD item_id=BUILD", Parameters("spend_virtual_currency"));
        Assert.Contains("BUILD_House", Events());

        World.Type("open UIExtendStorageInterface", "tap UIExtendStorageInterface.extendButton");
        Assert.Equal("STORAGE_UP_1_STORAGE", Events().Last());

        UnityPurchasing.PayForTests = true;
        Mimenia.SDK.IAP.IAPWrapper.Purchase(Mimenia.SDK.IAP.BankBundles.getByTag("gems_small").tag);
        Assert.Contains("ecommerce_purchase_2_s1", Events());
        Assert.Contains(Tapjoy.Calls, c => c.StartsWith("TrackPurchase gems_small."));

        Statistics.CityRenamed();
        Statistics.VoteRequest();
        Assert.Equal(new[] { "TOWN_NAMED", "VOTE_REQUEST" }, Events().Skip(Events().Length - 2));
    }

    [Fact]
    public void NamesAreCleanedAndFirstSessionEventsStopAfterALongPause()
    {
        var source = new GameObject("Build House (2) with a name far too long for Firebase");
        Player.Current.Items.RemoveItem(new Item(Coins, 5), source, StatisticTag.BUILD);
        // The source name is upper-cased, signs become underscores and the result is cut short;
        // the expected values show Ä dropped while the hyphen and ß become underscores.
        Assert.Equal("virtual_currency_name=Coins value=5 item_name=BUILD_BUILD_HOUSE_ item_id=BUILD_BUILD_HOUSE_", Parameters("spend_virtual_currency"));
        source.name = "Ärger-Straße: Nr 12 und noch mehr Text";
        Player.Current.Items.AddItem(new Item(Coins, 5), source, StatisticTag.BUILD);
        // Value[2] is the item_name parameter.
        Assert.Equal("BUILD_RGER_STRA_E_NR_12_UND_", FirebaseAnalytics.Logged.Last().Value[2].Value);

        // loading phases: each once, and only in the first session
        Statistics.PreloaderPhase(3);
        Statistics.PreloaderPhase(3);
        Statistics.PreloaderPhase(3, 2);
        // Repeating phase 3 logs nothing new, while a second argument logs its own suffixed event.
        Assert.Equal(new[] { "loading_3_s1", "loading_3_s1_2" }, Events().Where(e => e.StartsWith("loading_")));

        World.Type("pause", "wait 100", "resume");
        Assert.True(Statistics.FirstSession);
        // A 100 s pause keeps the first session and a 181 s pause ends it, after which loading
        // phases are no longer logged.
        World.Type("pause", "wait 181", "resume");
        Assert.False(Statistics.FirstSession);
        Statistics.PreloaderPhase(4);
        Assert.DoesNotContain("loading_4_s1", Events());
    }
}
