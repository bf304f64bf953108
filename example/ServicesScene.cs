using System;
using System.IO;
using Mimenia.SDK;
using Mimenia.SDK.BannerRouter;
using Mimenia.SDK.Networking;
using UnityEngine;

public static partial class Scene
{
    /// <summary>
    /// The stand-in for the game's servers (analytics collector, banner router), on this machine for the whole run.
    /// </summary>
    public static StandInServer Server;

    /// <summary>
    /// The game's own analytics and the banner router; their requests go to the stand-in server, which answers the
    /// router with the banner list shipped in banners/.
    /// </summary>
    static void BuildServices(GameObject _root)
    {
        if (Server == null)
            Server = new StandInServer(MimeniaAnalytics.serverURL);
        Server.BannerListPath = Path.Combine(AppContext.BaseDirectory, "banners", "index2.txt");
        Host.Proxy = Server.Address;
        Host.TrustedRoot = Server.Root;

        Add("MimeniaAnalytics", _root).AddComponent<MimeniaAnalytics>();
        Add("BannerRouter", _root).AddComponent<BannerRouter>();

        // As the game's loader does: the analytics session begins once the player is loaded.
        Action<Player, bool> loaded = null;
        loaded = (_player, _first) =>
        {
            Player.OnAfterLoaded -= loaded;
            MimeniaAnalytics.OnPlayerLoaded();
        };
        Player.OnAfterLoaded += loaded;
    }

    /// <summary>
    /// The "banner" command: lists the loaded banners (name and link), or clicks the one of that name.
    /// </summary>
    public static void Banner(string _name)
    {
        foreach (LoadedFile banner in BannerRouter.banners)
        {
            if (_name == string.Empty)
                Console.WriteLine(banner.name + " " + banner.link);
            else if (banner.name == _name)
                BannerRouter.click(banner);
        }
    }
}
