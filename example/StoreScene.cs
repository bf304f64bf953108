using System.Collections.Generic;
using Mimenia.SDK.GUI;
using Mimenia.SDK.IAP;
using Mimenia.SDK.Plugins;
using TapjoyUnity;
using UnityEngine;
using UnityEngine.Purchasing;

public static partial class Scene
{
    /// <summary>
    /// The game's services: the store (its console lists each bank good at its own price), the special offers with
    /// their window, Tapjoy (connected at start-up, its button on the main interface, its reward window) and Firebase.
    /// </summary>
    static void BuildStore(GameObject _root, GameObject _gui)
    {
        foreach (string sku in BankBundles.assets())
            UnityPurchasing.Prices[sku] = (decimal)BankBundles.getBySKU(sku)._price;
        Add("Store", _root).AddComponent<Mimenia.SDK.IAP.IAPUnityWrapper>();

        var offers = Add("SpecialOffers", _root).AddComponent<SpecialOffers>();
        offers.offers = new List<OfferType>
        {
            new OfferType { _tag = "gems_big_offer", _baseTag = "gems_big", LevelStart = 1, CheckPays = true, minPays = 1, maxPays = 1000 },
            new OfferType { _tag = "gems_offer", _baseTag = "gems_medium", LevelStart = 1 }
        };
        var offer = AddWindow<UISuperOfferInterface>(_gui);
        Set(offer, "slider", Add("slider", offer.gameObject).AddComponent<TimeSlider>());

        Add("Tapjoy", _root).AddComponent<TapjoyMimenia>();
        Tapjoy.Connect();
        Add("TapJoyButton", Find("UIMainInterface")).AddComponent<TapJoyButton>();
        AddWindow<UITapJoy>(_gui);

        Add("Firebase", _root).AddComponent<FireBaseMimenia>();
        Add("Statistics", _root).AddComponent<Statistics>();
    }
}
