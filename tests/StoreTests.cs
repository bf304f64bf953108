/*
 * Covers the in-app store, special offers, the Tapjoy wall and banner, and Firebase messaging,
 * with each test starting from a new game that holds 10 gems. A purchase grants goods only once
 * UnityPurchasing.PayForTests is set. Tapjoy.Calls records each plugin call as text, and
 * World.Output returns what a call logged, so the asserts read the state, the windows and the logs
 * after each step.
 */
using System;
using System.Linq;
using Mimenia.SDK;
using Mimenia.SDK.IAP;
using Mimenia.SDK.Items;
using Mimenia.SDK.Tools;
using TapjoyUnity;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;
using static World;

public class StoreTests
{
    public StoreTests()
    {
        World.New();
    }

    static int Gems
    {
        get { return Player.Current.Items.Gems.Count; }
    }

    static string Sku(string _tag)
    {
        // Returns the tag field of the bundle found by tag, which the tests then pass to Purchase
        // as its SKU.
        return BankBundles.getByTag(_tag).tag;
    }

    [Fact]
    public void StorePurchaseIsDeclinedUnlessPaidAndRefusedOnMobile()
    {
        // every bank good is in the store, at the store's price
        Assert.All(BankBundles.assets(), sku => Assert.StartsWith("$", BankBundles.getBySKU(sku).price));
        Assert.Equal("$4.99", BankBundles.getByTag("gems_medium").price);

        string sku = Sku("gems_medium");
        // Unpaid, the purchase fails and grants nothing: gems stay at 10 and no bundle is recorded
        // as bought.
        Assert.Contains("Purchase failed: " + sku, World.Output(() => Mimenia.SDK.IAP.IAPWrapper.Purchase(sku)));
        Assert.Equal(10, Gems);
        Assert.Equal(string.Empty, BankBundles.Buyed());

        VirtualGood granted = null;
        Action<VirtualGood> purchased = g => granted = g;
        // The platform and the purchase handler are restored in finally, so a failing assert
        // cannot carry Android or the handler into later tests.
        RuntimePlatform platform = Host.Platform;
        UnityPurchasing.PayForTests = true;
        PlayerItems.OnGlobalPurchased += purchased;
        try
        {
            Mimenia.SDK.IAP.IAPWrapper.Purchase(sku);
            // Paid, gems_medium adds 300 to the 10, the handler receives that bundle, and BuySum
            // becomes 5 for the $4.99 price.
            Assert.Equal(310, Gems);
            Assert.Same(BankBundles.getByTag("gems_medium"), granted);
            Assert.Equal(5, BankBundles.BuySum);

            Host.Platform = RuntimePlatform.Android;
            // On Android the same purchase is refused for its receipt, and gems stay at 310.
            Assert.Contains("Invalid receipt, not unlocking content", World.Output(() => Mimenia.SDK.IAP.IAPWrapper.Purchase(sku)));
            Assert.Equal(310, Gems);
        }
        finally
        {
            Host.Platform = platform;
            PlayerItems.OnGlobalPurchased -= purchased;
        }
        World.Restart();
        Assert.Equal("gems_medium", BankBundles.Buyed());
    }

    [Fact]
    public void OtherStoreVersionMarksUnlistedGoodsAndLogsStrangePricesAndUnknownBundles()
    {
        UnityPurchasing.Prices.Remove(Sku("gems_small"));
        // Without a price, gems_small cannot be bought, and the 0.05 price for gems_big is logged
        // as strange.
        UnityPurchasing.Prices[Sku("gems_big")] = 0.05m;
        string errors = World.Output(() =>
        {
            new GameObject("OtherStore").AddComponent<IAPUnityWrapper>();
            // One frame runs the new wrapper, on its own object, before its results are read.
            Host.Frame(0f);
        }, true);
        Assert.False(BankBundles.getByTag("gems_small").canPurchase);
        Assert.Contains("Strange price for", errors);
        Assert.Contains("Unknown bundle gems_huge", World.Output(() => IAPWrapper.Purchase("gems_huge"), true));

        IAPWrapper.Purchase(Sku("gems_offer"));
        // gems_offer follows the same rule: unpaid it grants nothing, and paid it adds 300.
        Assert.Equal(10, Gems);
        UnityPurchasing.PayForTests = true;
        IAPWrapper.Purchase(Sku("gems_offer"));
        Assert.Equal(310, Gems);
    }

    [Fact]
    public void SpecialOfferCountsDownShowsItsWindowAndEndsWhenBought()
    {
        World.Type("wait 10");
        Assert.True(Shown("UIMainInterface/SpecialOfferButton"));
        // Ten seconds into the one-hour offer, its timer reads 59:5 followed by the last seconds
        // digit.
        Assert.StartsWith("59:5", Text("UIMainInterface/SpecialOfferButton/offerTimeText"));
        // the window has opened by itself after 5 s
        Assert.True(Scene.Find("UISuperOfferInterface").activeSelf);
        // The new price of $2.99 is about 0.60 of the old $4.99, shown as -40% for 300 gems.
        Assert.Equal(new[] { "$4.99", "$2.99", "300", "-40%" },
            new[] { Text("UISuperOfferInterface/oldPrice"), Text("UISuperOfferInterface/newPrice"), Text("UISuperOfferInterface/saleValueText"), Text("UISuperOfferInterface/salePercent") });

        UnityPurchasing.PayForTests = true;
        World.Type("tap UISuperOfferInterface.buyNowButton");
        Assert.Equal(310, Gems);
        Assert.False(Scene.Find("UISuperOfferInterface").activeSelf);
        Assert.False(Shown("UIMainInterface/SpecialOfferButton"));
        long cooldown = SpecialOffers.timeout;
        // Buying ends the offer, and the next one waits more than 43000 s; the restart keeps that
        // time.
        Assert.True(cooldown > Clocks.time + 43000);

        World.Restart();
        Assert.Equal(cooldown, SpecialOffers.timeout);
        Assert.False(Shown("UIMainInterface/SpecialOfferButton"));
    }

    [Fact]
    public void AnOffersEndStartsTheCooldownAndPayersGetTheirOwnOffer()
    {
        // Running 3605 s in 1 s steps passes the one-hour offer unbought, which hides its button
        // and sets a cooldown ahead of the clock.
        Host.Run(3605f, 1f);
        Assert.False(Shown("UIMainInterface/SpecialOfferButton"));
        Assert.True(SpecialOffers.timeout > Clocks.time);
        // the next offer comes once the cooldown has passed
        Host.Run(SpecialOffers.timeout - Clocks.time + 3, 1f);
        Assert.True(Shown("UIMainInterface/SpecialOfferButton"));

        // a player who has paid, without saved offer times
        PlayerPrefs.SetString("bank", "[\"gems_small\"]");
        PlayerPrefs.Save();
        World.Restart(false);
        World.Type("tap UIMainInterface.SpecialOfferButton");
        Assert.Equal(new[] { "700", "-50%" }, new[] { Text("UISuperOfferInterface/saleValueText"), Text("UISuperOfferInterface/salePercent") });
    }

    [Fact]
    public void OfferTypeIsReadFromItsJsonWithDefaults()
    {
        offerType offer = new offerType(JsonObject.FromJson("{\"name\": \"gems_offer\", \"level\": 3, \"payed\": 4.5}"));
        // The level and payed are read as given, while text, time and net fall back to Super\rOff,
        // 3600 and true.
        Assert.Equal(new object[] { 3, 4.5f, "Super\rOff", 3600, true }, new object[] { offer.LevelStart, offer.minPayed, offer.offerText, offer.offerTime, offer.net });
        Assert.Equal(Sku("gems_offer"), offer.sku);

        offer = new offerType(JsonObject.FromJson("{\"name\": \"gems_none\", \"text\": \"Sale\", \"time\": 60}"));
        // A missing level and payed default to 7 and 0, and a name with no bundle gives the sku
        // string null.
        Assert.Equal(new object[] { 7, 0f, "Sale", 60 }, new object[] { offer.LevelStart, offer.minPayed, offer.offerText, offer.offerTime });
        Assert.Equal("null", offer.sku);
    }

    [Fact]
    public void TapjoyShowsItsWallAndGivesEarnedCurrencyOnceWithinFiveSeconds()
    {
        Assert.Contains("SetUserLevel 1", Tapjoy.Calls);
        // the wall loaded on connect shows; once shown, the next tap requests it again
        World.Type("tap UIMainInterface.TapJoyButton", "tap UIMainInterface.TapJoyButton", "tap UIMainInterface.TapJoyButton");
        Assert.Equal(2, Tapjoy.Calls.Count(c => c == "ShowContent Default"));

        World.Type("earn 25", "earn 5");
        // The 25 is added at once, 10 + 25 = 35, and shown in UITapJoy; the 5 that came within
        // five seconds waits until 6 s have passed, making 40.
        Assert.Equal(35, Gems);
        Assert.True(Scene.Find("UITapJoy").activeSelf);
        Assert.Equal("25", Text("UITapJoy/countText"));
        World.Type("wait 6");
        Assert.Equal(40, Gems);
        Assert.Equal(new[] { "SpendCurrency 25, balance 0", "SpendCurrency 5, balance 0" }, Tapjoy.Calls.Where(c => c.StartsWith("Spend")));

        Player.Current.Items.AddItem(Player.Current.Items.Experience.id, 10, null, Mimenia.SDK.Plugins.StatisticTag.QUEST, ProcessMethod.NoCheck, DisplayType.Normal);
        // Reaching level 2 is passed on as the Tapjoy user level.
        Assert.Equal("SetUserLevel 2", Tapjoy.Calls.Last());
    }

    [Fact]
    public void TapjoyBannerShowsEvery300SecondsUntilAPurchase()
    {
        // the first banner is only requested, the next one shown
        Host.Run(602f, 1f);
        Assert.Contains("ShowContent Banner", Tapjoy.Calls);

        UnityPurchasing.PayForTests = true;
        Mimenia.SDK.IAP.IAPWrapper.Purchase(Sku("gems_small"));
        Tapjoy.Calls.Clear();
        Host.Run(601f, 1f);
        // After a purchase, another 601 s brings no banner.
        Assert.DoesNotContain("ShowContent Banner", Tapjoy.Calls);
    }

    [Fact]
    public void FirebaseLogsTokenAndInvitesAndShowsPushMessages()
    {
        // A restart logs the registration token and that no invite came.
        string start = World.Output(() => World.Restart(false));
        Assert.Contains("Received Registration Token: ", start);
        Assert.Contains("No Invite or Deep Link received on start up", start);

        string log = World.Output(() => World.Type("invite inv42 https://city.example/gift", "push Hello city"));
        Assert.Contains("Invite received: Invitation ID: inv42", log);
        Assert.Contains("Firebase Invites: converted inv42", log);
        Assert.Contains("Invite received: Deep Link: https://city.example/gift", log);
        Assert.Contains("Received a new message from: console", log);
        // A push that has text floats it in SoaringText.
        Assert.True(Shown("SoaringText/text"));
        Assert.Equal("Hello city", Text("SoaringText/text"));
        // a message of data alone has no notification to show
        Assert.Contains("Received a new message from: console", World.Output(() => World.Type("push")));
    }
}
