using System.Reflection;
using Mimenia.SDK;
using Mimenia.SDK.Entities;
using Mimenia.SDK.GUI;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scene
{
    /// <summary>
    /// The steamship with its routes (home at (-25, 0, -20), by the wharf), the wharf's and the tourists' view prefabs,
    /// the tourists the spawner lands, and the ship's, boat's, boat upgrade's and customer windows.
    /// </summary>
    static void BuildShip(GameObject _root)
    {
        var ship = Add("Steamship", _root);
        ship.AddComponent<BoxCollider>();
        var steamship = ship.AddComponent<Steamship>();
        var sea = Add("Sea", _root);
        Transform home = Add("home", sea).transform;
        home.position = new Vector3(-25, 0, -20);
        Set(steamship, "path", Route(sea, "path", new Vector3(-65, 0, -20), new Vector3(-45, 0, -20), home));
        Set(steamship, "path2", Route(sea, "path2", home, new Vector3(-45, 0, -20), new Vector3(-65, 0, -20)));
        Set(steamship, "pathSpeedUp", Route(sea, "pathSpeedUp", new Vector3(-35, 0, -20), new Vector3(-30, 0, -20), home));
        Set(steamship, "pathLocked", Route(sea, "pathLocked", new Vector3(-65, 0, -40), new Vector3(-55, 0, -40), new Vector3(-45, 0, -40)));

        GameObject prefabs = _root.transform.Find("Prefabs").gameObject;
        var wharf = Prefab(prefabs, "Wharf").AddComponent<Wharf>();
        var bubble = Add("bubble", wharf.gameObject);
        bubble.SetActive(false);
        Set(wharf, "bubble", bubble.AddComponent<BubbleButton>());

        // As a prefab asset is: active itself (so its copies, also the customer window's, wake), kept out of the world.
        var assets = Add("TouristAssets", _root);
        assets.SetActive(false);
        var tourist = Prefab(assets, "Tourist");
        tourist.SetActive(true);
        tourist.AddComponent<Unit>();
        tourist.AddComponent<UnitAppearance>().IdleAnimationStates = new[] { "idle", "wave" };
        tourist.AddComponent<Billboard>();
        Add("Tourist", tourist).AddComponent<Animator>();
        DataManager.Apply(_root.transform.Find("TouristSpawner").GetComponent<TouristSpawner>(),
            JsonObject.FromJson("{ \"mobs\": [{ \"Entity\": 12, \"MaxCount\": 5 }] }"));

        GameObject gui = _root.transform.Find("GUI").gameObject;
        AddWindow<UIShip>(gui);
        AddWindow<UITouristBoatInterface>(gui);
        ItemList(AddWindow<UIUpgradeTouristBoatInterface>(gui), "needsPrefab", Template<BuyItemPrefab>());
        var customer = AddWindow<UIShopInTouristZoneInterface>(gui);
        var tasks = Add("taskItems", customer.gameObject).AddComponent<GroupLayoutPool>();
        Set(customer, "taskItems", tasks);
        GameObject recipe = Child(tasks, "template");
        recipe.SetActive(false);
        recipe.AddComponent<DragItemPrefab>();
        // Its buttons call the window's handlers, as the prefab's buttons are set to.
        foreach (string handler in new[] { "CancelQuest", "WaitQuest" })
        {
            MethodInfo call = typeof(UIShopInTouristZoneInterface).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic);
            Add(handler == "CancelQuest" ? "cancelButton" : "waitButton", customer.gameObject).AddComponent<Button>().onClick.AddListener(() => call.Invoke(customer, null));
        }
    }
}
