using Mimenia.SDK;
using Mimenia.SDK.Items;
using Mimenia.SDK.Quests;
using UnityEngine;

public static partial class Scene
{
    /// <summary>
    /// The train by the railway (the camelcade's target) with its first carriage, whose clip "stay_give" opens it (the others
    /// are copied from it); its routes home (the last node of each), fast home and away; the speed-up window; the drop by
    /// the storage.
    /// </summary>
    static void BuildTrain(GameObject _root)
    {
        DataManager.Apply(_root.transform.Find("Player").GetComponent<QuestManagerCamelcade>(), new JsonObject { { "target", "Railway" } });

        var train = Add("Train", _root);
        train.transform.position = new Vector3(40, 0, 5);
        train.AddComponent<BoxCollider>();
        var carriage = Add("Carriage", train).AddComponent<Carriage>();
        Object.DestroyImmediate(carriage.MyAnimatror.gameObject);
        carriage.MyAnimatror = carriage.gameObject.AddComponent<Animator>();
        carriage.MyAnimatror.events.Add(new Animator.StateEvent { state = "stay_give", function = "Open" });
        var task = Add("task", carriage.gameObject);
        carriage.Icon.transform.SetParent(task.transform);
        carriage.Text.transform.SetParent(task.transform);

        var script = train.AddComponent<Train>();
        script.defaultCarriage = carriage;
        script.Carriages = new[] { carriage };
        Set(script, "path", Route(_root, "TrainPath", new Vector3(-80, 0, 5), new Vector3(-50, 0, 5), new Vector3(-20, 0, 5)));
        Set(script, "pathSpeedUp", Route(_root, "TrainPathSpeedUp", new Vector3(-30, 0, 5), new Vector3(-25, 0, 5), new Vector3(-20, 0, 5)));
        Set(script, "path2", Route(_root, "TrainPathAway", new Vector3(-20, 0, 5), new Vector3(10, 0, 5), new Vector3(40, 0, 5)));

        ItemList(AddWindow<UISpeedUpTrain>(_root.transform.Find("GUI").gameObject), "rewardItems", Template<ItemPrefab>());
        Add("DropContainer", _root).AddComponent<DropContainer>();
    }
}
