using Mimenia.SDK;
using Mimenia.SDK.Quests;
using UnityEngine;

public static partial class Scene
{
    /// <summary>
    /// The flying ship: the player's order board (bound to the port), the ship by the port with its route (home, out
    /// and back) and its first arrival, and the orders window with its rows, the timer and the order's details.
    /// </summary>
    static void BuildFlyingShip(GameObject _root)
    {
        var board = _root.transform.Find("Player").gameObject.AddComponent<QuestManagerBoard>();
        DataManager.Apply(board, new JsonObject { { "appearLevel", 2 }, { "target", "Port" } });

        var ship = Add("FlyingShip", _root);
        ship.AddComponent<BoxCollider>();
        var flying = ship.AddComponent<FlyingShip>();
        var path = Route(_root, "ShipPath", new Vector3(-20, 10, 30), new Vector3(-20, 10, 60), new Vector3(-20, 10, 90), new Vector3(-20, 10, 120), new Vector3(-20, 10, 180));
        Set(flying, "speed", flying.defaultSpeed);
        Set(flying, "path", path);
        Set(flying, "pathFirst", Route(_root, "ShipPathFirst", new Vector3(-20, 20, 30), new Vector3(-20, 10, 30)));

        var orders = AddWindow<UIOrdersInterface>(_root.transform.Find("GUI").gameObject);
        var row = Template<UIOrderItem>();
        ItemList(row, "rewardList", Template<ItemPrefab>());
        ItemList(orders, "orderList", row);

        var timer = Add("timerPanel", orders.gameObject);
        timer.SetActive(false);
        var bar = timer.AddComponent<UIQuestProgressBar>();
        Set(bar, "slider", Add("slider", timer).AddComponent<ExpSlider>());
        Set(orders, "timerPanel", bar);

        var details = Add("detailPanel", orders.gameObject);
        details.SetActive(false);
        orders.detailPanel = details.AddComponent<UIOrderDetailPanel>();
        ItemList(orders.detailPanel, "rewardList", Template<ItemPrefab>());
        var need = Template<UIOrderTaskItem>();
        Set(need, "checkMarkScaleTweener", Tweened<TweenScale>(Add("checkMark", need.gameObject)));
        ItemList(orders.detailPanel, "needList", need);
    }
}
