/*
 * Drives game windows through typed commands and checks their state: the settings login button and
 * its level gate, the staged friends quest with its gem gifts and a restart, the roulette wheel's
 * lights and spin, and small windows. World.Output captures logged link openings.
 */
using System.Collections.Generic;
using System.Linq;
using Facebook.Unity;
using Mimenia.SDK;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Items;
using Mimenia.SDK.Plugins;
using Mimenia.SDK.SocialPlatforms;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static World;

public class WindowsTests
{
    const int Gems = 2, Xp = 3;

    public WindowsTests()
    {
        World.New();
    }

    [Fact]
    public void SettingsFacebookButtonNeedsItsLevelThenLogsInAndOut()
    {
        // The id typed with the facebook command is the one SocialManager.id reports once login
        // succeeds.
        World.Type("facebook 1001", "open UISettingsInterface", "tap UISettingsInterface.facebookButton", "wait 1.5");
        // below the level: only the floating text, after its second
        Assert.False(SocialManager.facebookLoggedIn);
        Assert.True(Opened("UISettingsInterface"));
        Assert.True(Shown("SoaringText/text"));
        Assert.Equal("Level 3 needed", Text("SoaringText/text"));

        // From a fresh world, 30 experience is enough for level 3, which the button needs.
        Give(Xp, 30);
        World.Type("tap UISettingsInterface.facebookButton");
        Assert.Equal("1001", SocialManager.id);
        // A successful login closes settings, so it is reopened to read the id line and the
        // toggle.
        Assert.False(Opened("UISettingsInterface"));
        World.Type("open UISettingsInterface");
        Assert.Contains("FBid: 1001", Text("UISettingsInterface/infoText"));
        Assert.True(Part("UISettingsInterface/facebookButton").GetComponent<SpriteToggle>().Active);
        World.Type("tap UISettingsInterface.facebookButton");
        Assert.False(SocialManager.facebookLoggedIn);

        // Opened links are logged as OpenURL lines on standard output, which World.Output captures
        // for both buttons.
        string links = World.Output(() => World.Type("open UISettingsInterface", "tap UISettingsInterface.forumButton", "tap UISettingsInterface.settingsButton"));
        Assert.Contains("OpenURL http://forum.example/", links);
        Assert.Contains("OpenURL http://studio.example/privacy.html", links);
    }

    [Fact]
    public void FacebookFriendsQuestGoesStepByStepAndIsKept()
    {
        int gems = Player.Current.Items.Gems.Count;
        // The first id is the player's and the rest are friends; step 2 is ignored because stage 0
        // allows only step 1.
        World.Type("facebook 1001 2001 2002", "open UISuperFriendly", "tap UISuperFriendly.step2.button");
        // a later step can't be taken early
        Assert.Equal(0, UISuperFriendly.QuestStage);
        Assert.False(Opened("UIGemsGift"));

        World.Type("tap UISuperFriendly.step1.button");
        Assert.True(SocialManager.facebookLoggedIn);
        Assert.Equal(1, UISuperFriendly.QuestStage);
        // The gem gifts trace as 3 for step 1, 5 for step 2 (gems+8) and 10 for step 3 (gems+18).
        Assert.Equal("3", Text("UIGemsGift/countText"));
        World.Type("tap UIGemsGift.takeButton");
        Assert.Equal(gems + 3, Player.Current.Items.Gems.Count);

        string link = World.Output(() => World.Type("open UISuperFriendly", "tap UISuperFriendly.step2.button", "tap UIGemsGift.takeButton"));
        Assert.Contains("OpenURL http://forum.example/", link);
        Assert.Equal(gems + 8, Player.Current.Items.Gems.Count);

        // two friends of three: invitations go out, the window closes and the stage stays
        World.Type("open UISuperFriendly", "tap UISuperFriendly.step3.button");
        Assert.Single(FB.Requests);
        Assert.False(Opened("UISuperFriendly"));
        Assert.Equal(2, UISuperFriendly.QuestStage);

        // Restart quits, which saves to PlayerPrefs, and then rebuilds, so the stage and the login
        // id come back from the saved file.
        World.Restart();
        Assert.Equal(2, UISuperFriendly.QuestStage);
        Assert.Equal("1001", SocialManager.id);
        Assert.True(Shown("UIMainInterface/fbButton"));
        // A third friend is added and FacebookLogin runs again, so step 3 sees three friends and
        // completes.
        World.Type("facebook 1001 2001 2002 2003");
        SocialManager.FacebookLogin(null);
        World.Type("tap UIMainInterface.fbButton", "tap UISuperFriendly.step3.button", "tap UIGemsGift.takeButton");
        Assert.True(UISuperFriendly.QuestDone);
        Assert.Equal(gems + 18, Player.Current.Items.Gems.Count);
        Assert.False(Shown("UIMainInterface/fbButton"));
    }

    [Fact]
    public void RouletteSpinsStopsAndMarksTheSectorAtThePin()
    {
        World.Type("open UIRoulette");
        Image[] lights = Part("UIRoulette/rollerCircle").GetComponentsInChildren<Image>().Where(i => i.name.StartsWith("pointImage")).ToArray();
        Assert.Equal(24, lights.Length);
        // the colours shift one light every 0.25 s
        Host.Run(0.1f);
        Color next = lights[1].color;
        Assert.NotEqual(next, lights[0].color);
        // 0.1 plus 0.3 makes 0.4 s, past one shift at 0.25 s but short of the second at 0.5 s, so
        // light 0 now has the colour light 1 had.
        Host.Run(0.3f);
        Assert.Equal(next, lights[0].color);

        // Closing during a spin is ignored: the window stays open while rolling.
        World.Type("tap UIRoulette.rollButton", "wait 2", "tap UIRoulette.closeButton");
        Transform wheel = Part("UIRoulette/rollerCircle");
        Assert.True(UIRoulette.rolling);
        Assert.True(Opened("UIRoulette"));
        // the wheel has turned; the icons stay upright
        Assert.True(System.Math.Abs(wheel.rotation.w) < 0.999f);
        Assert.True(System.Math.Abs(wheel.Find("sector3/icon").rotation.w) > 0.9999f);

        // After 10 s more the spin has ended; only the sector last touched by the pin turns green,
        // and seven are white.
        Host.Run(10f);
        Assert.False(UIRoulette.rolling);
        UIRouletteSector[] sectors = wheel.GetComponentsInChildren<UIRouletteSector>();
        Assert.Equal(new[] { UIRouletteSector.LastCollided }, sectors.Where(s => s.GetComponent<Image>().color.Equals(Color.green)));
        Assert.Equal(7, sectors.Count(s => s.GetComponent<Image>().color.Equals(Color.white)));
        World.Type("tap UIRoulette.closeButton");
        Assert.False(Opened("UIRoulette"));
    }

    [Fact]
    public void SmallWindowsOpenShowAndClose()
    {
        foreach (string window in new[] { "UIHotelInterface", "UIUpgradeHotelInterface", "UIUpgradeTouristShopInterface", "SampleWindow" })
        {
            World.Type("open " + window);
            Assert.True(Opened(window));
            World.Type("tap " + window + ".closeButton");
            Assert.False(Opened(window));
        }
        Assert.Contains("Button click!", World.Output(() => World.Type("open SampleWindow", "tap SampleWindow.someButton")));

        UIPortOrderItem order = Part("UIPortOrderItem").GetComponent<UIPortOrderItem>();
        int clicked = -1;
        // Named arguments set only amount and onClick; tapping the button reports index 0.
        order.Set(true, amount: 3, onClick: (i, item) => clicked = i);
        World.Type("tap UIPortOrderItem.button");
        Assert.Equal(0, clicked);
        Assert.Equal("3", Text("UIPortOrderItem/label"));
        order.Set(true, opened: true);
        Host.Run(0.5f);
        Assert.Equal(Vector3.one, Part("UIPortOrderItem/checkMark").localScale);
        // Done hides the count label; Set(false) hides the whole item.
        order.Done();
        Assert.False(Part("UIPortOrderItem/label").GetComponent<Text>().enabled);
        order.Set(false);
        Assert.False(order.gameObject.activeSelf);
    }
}
