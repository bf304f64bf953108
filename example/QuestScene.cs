using System;
using System.Collections.Generic;
using Mimenia.SDK;
using Mimenia.SDK.Data;
using Mimenia.SDK.Quests;
using Mimenia.SDK.Tutorial;
using UnityEngine;

public static partial class Scene
{
    /// <summary>
    /// The quests: the player's quest managers (their settings from the data), the quest notice and the delivery
    /// window; in the town the tutorials, the tourists' spawner, the fireworks, the prince, the desk and the delivery
    /// station.
    /// </summary>
    static void BuildQuests(GameObject _root)
    {
        GameObject player = _root.transform.Find("Player").gameObject;
        DataManager.Apply(player.AddComponent<CBQuestManager>(), GameData.Read("questmanager.json"));
        player.AddComponent<QuestManagerCamelcade>().appearLevel = 5;

        GameObject gui = _root.transform.Find("GUI").gameObject;
        Add("UIQuestNotification", gui).AddComponent<UIQuestNotification>();
        var delivery = AddWindow<UICarQuests>(gui);
        delivery.deliveryTimer = Add("deliveryTimer", delivery.gameObject).AddComponent<DeliveryTimer>();
        ItemList(delivery, "quests", Template<UICarQuestItem>());

        // One that plays on awake wakes once the player is loaded, as the game's scene opens after its loader: its
        // first step is logged by the statistics, and the quests then wait for it.
        var intro = new List<GameObject>();
        foreach (JsonObject data in GameData.Read("tutorials.json").Get<JsonArray>("tutorials"))
        {
            var tutorial = Add((string)data["name"], _root);
            if (data.Get<bool>("PlayOnAwake"))
            {
                tutorial.SetActive(false);
                intro.Add(tutorial);
            }
            DataManager.Apply(tutorial.AddComponent<Tutorial>(), data);
        }
        Action<Player, bool> loaded = null;
        loaded = (_player, _first) =>
        {
            Player.OnLoaded -= loaded;
            intro.ForEach(t => t.SetActive(true));
        };
        Player.OnLoaded += loaded;
        Add("TouristSpawner", _root).AddComponent<TouristSpawner>();
        Add("FestivalFireworks", _root).AddComponent<FestivalFireworks>();

        Set(Add("Prince", _root).AddComponent<Prince>(), "neededQuest", QuestDatabase.Instance[3]);

        var desk = Add("Desk", _root).AddComponent<DeskController>();
        desk.ManagerType = new TypeSerialized();
        Set(desk.ManagerType, "typeName", typeof(QuestManagerBoard).AssemblyQualifiedName);
        desk.IconActive = new Sprite { name = "quest_active" };
        desk.IconReady = new Sprite { name = "quest_ready" };
        desk.IconComplete = new Sprite { name = "quest_complete" };
        desk.Icons = new SpriteRenderer[3];
        for (int i = 0; i < desk.Icons.Length; i++)
            desk.Icons[i] = Add("icon" + i, desk.gameObject).AddComponent<SpriteRenderer>();

        Add("DeliveryStation", _root).AddComponent<DeliveryStation>();
    }
}
