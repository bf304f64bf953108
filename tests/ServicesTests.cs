using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Facebook.Unity;
using Mimenia.SDK.BannerRouter;
using Mimenia.SDK.SocialPlatforms;
using Mimenia.SDK.Tools;
using UnityEngine;
using Xunit;

public class ServicesTests
{
    const string Spring = "c5af1d0eb19ee8b9d16078c7a855efe5";

    /// <summary>
    /// What this device posted to the stand-in server (by its id field), once at least _count posts came.
    /// </summary>
    static Dictionary<string, string>[] Posted(List<Dictionary<string, string>> _posts, string _idField, int _count = 0)
    {
        Dictionary<string, string>[] mine;
        int tries = 0;
        do
        {
            Thread.Sleep(tries == 0 ? 0 : 10);
            lock (_posts)
                mine = _posts.Where(p => p.ContainsKey(_idField) && p[_idField] == SystemInfo.deviceUniqueIdentifier).ToArray();
        }
        while (mine.Length < _count && ++tries < 500);
        return mine;
    }

    /// <summary>
    /// The pockets this device posted, by number.
    /// </summary>
    static Dictionary<string, string>[] Sent()
    {
        return Posted(Scene.Server.Pockets, "ID").OrderBy(p => int.Parse(p["PN"])).ToArray();
    }

    /// <summary>
    /// Each pocket posted as "session: event tags".
    /// </summary>
    static string[] Pockets()
    {
        return Sent().Select(p => p["SN"] + ": " + string.Join(",", p["PK"].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(e => e.Split('@')[1]))).ToArray();
    }

    static void SignIn(string _user)
    {
        FB.SignInUser = _user;
        SocialManager.FacebookLogin(null);
        FB.SignInUser = null;
    }

    [Fact]
    public void AnalyticsPostsPocketsWithTheirHeadersAndDeletesThemOnOk()
    {
        World.New();
        // another scene's analytics object goes at once, ending no session
        new GameObject("MimeniaAnalytics").AddComponent<MimeniaAnalytics>();
        World.Type("pause", "wait 2", "resume", "pause", "wait 2");

        // loading and session begin, then paused and continued: each pocket posted once the player is saved, over TLS
        Assert.Equal(new[] { "1: 14,101", "1: 103,104" }, Pockets());
        Assert.StartsWith("https://", MimeniaAnalytics.serverURL);
        Dictionary<string, string> first = Sent()[0];
        Assert.Equal(new[] { "1", "1", "com.android.vending" }, new[] { first["PN"], first["LV"], first["VI"] });
        Assert.Contains("\"10\":5", first["IT"]);
        Assert.False(PlayerPrefs.HasKey("PD_1") || PlayerPrefs.HasKey("PD_2"));
        Assert.True(PlayerPrefs.HasKey("PD_3"));
    }

    [Fact]
    public void PocketsStayUntilTheCollectorAnswersOkAndAreSentOnTheNextRun()
    {
        World.New();
        var closed = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        closed.Start();
        Host.Proxy = "http://127.0.0.1:" + ((System.Net.IPEndPoint)closed.LocalEndpoint).Port + "/";
        closed.Stop();
        World.Type("pause", "wait 2");
        Assert.Empty(Pockets());
        Assert.True(PlayerPrefs.HasKey("PD_1"));

        // killed; the next run sends what was left, with the headers it was kept with
        World.Restart(false);
        Host.Run(2);
        Assert.Equal(new[] { "1: 14,101", "1: 103" }, Pockets());
        Assert.Equal("1", Sent()[0]["LV"]);
        Assert.False(PlayerPrefs.HasKey("PD_1") || PlayerPrefs.HasKey("PD_2"));
    }

    [Fact]
    public void ResumeAfterMoreThanFiveMinutesBeginsANewSession()
    {
        World.New();
        World.Type("pause", "wait 2", "resume");
        SignIn("fb-7");
        typeof(MimeniaAnalytics).GetField("startSessionTime", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Clocks.UnixTime - 301);
        World.Type("pause", "wait 2", "resume", "wait 2", "pause", "wait 2");

        Assert.Equal(new[] { "1: 14,101", "1: 103,104", "1: 103", "2: 101" }, Pockets());
        Assert.Equal("fb-7", Sent()[3]["FB"]);
    }

    [Fact]
    public void RouterAnswerBecomesBannersThatAreClickedAndKept()
    {
        World.New();
        bool updated = false;
        BannerRouter.Updated += _changed => updated = true;
        SignIn("fb-7");
        World.Type("wait 11");

        Dictionary<string, string> post = Assert.Single(Posted(Scene.Server.RouterPosts, "udid", 1));
        Assert.Equal(new[] { "2|^", "en", "1.0", "fb-7" }, new[] { post["event"], post["lang"], post["ver"], post["fbid"] });
        Assert.True(updated);
        Assert.Equal(Spring + " http://shop.example/spring", string.Join(";", BannerRouter.banners.Select(b => b.name + " " + b.link)));
        Assert.True(File.Exists(Path.Combine(Application.temporaryCachePath, "twist", Spring)));

        World.Type("banner " + Spring);
        Assert.Equal("1|" + Spring + "^", Posted(Scene.Server.RouterPosts, "udid", 2)[1]["event"]);

        // the next run lists the banner from PlayerPrefs and the cache at once, and logs in to the router
        World.Restart();
        Assert.Equal(Spring, Assert.Single(BannerRouter.banners).name);
        World.Type("wait 11");
        Assert.Equal("3|^", Posted(Scene.Server.RouterPosts, "udid", 3)[2]["event"]);
    }

    [Fact]
    public void EventsGatherAndTheLatestTableDecidesTheBanners()
    {
        World.New();
        string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        File.WriteAllText(Path.Combine(dir, "p.png"), "picture");
        File.WriteAllText(Path.Combine(dir, "list.txt"), "name\tchecksum\tlink\tart\n"
            + "top\tnew\thttp://a.example/\tp.png\n"
            + "side\tgone\thttp://b.example/\tmissing.png\n"
            + "bad\t\thttp://c.example/\tp.png\n");
        Scene.Server.BannerListPath = Path.Combine(dir, "list.txt");

        // an event within the wait starts it again, and both are posted together
        World.Type("wait 5");
        BannerRouter.SetEvent(RouterEvent.PLAYER_LEVEL_UP, "2");
        World.Type("wait 6");
        Assert.Empty(Posted(Scene.Server.RouterPosts, "udid"));
        World.Type("wait 5");
        Assert.Equal("2|^4|2^", Assert.Single(Posted(Scene.Server.RouterPosts, "udid", 1))["event"]);
        // a row without a checksum is skipped, a picture that does not download is not listed
        Assert.Equal("new", Assert.Single(BannerRouter.banners).name);
        string cache = Path.Combine(Application.temporaryCachePath, "twist");
        Assert.Equal(new[] { "new" }, Directory.GetFiles(cache).Select(Path.GetFileName));

        // files the router no longer names are dropped, from disk too, and the next run does not list them
        World.Restart();
        World.Type("wait 11");
        Assert.Equal(new[] { Spring }, Directory.GetFiles(cache).Select(Path.GetFileName));
        World.Restart();
        Assert.Equal(Spring, Assert.Single(BannerRouter.banners).name);
    }
}
