/*
 * Builds the town: the camera, the population, the shop, storage and sale windows, the entities'
 * view prefabs, the path and road, the traffic spawners, the areas and the free area. BuildPrefabs
 * runs before the spawners and areas because Prefab hangs each hidden template on the EntityData
 * of the same name, and later steps (the citizen spawner, the house's fence) read those entries.
 * BuildWorld also looks up "Player", "GUI" and "Moved" under the root, so the quest and GUI
 * builders must run first.
 */
using System.Collections.Generic;
using Mimenia.SDK;
using Mimenia.SDK.Entities;
using Mimenia.SDK.Fences;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Items;
using Mimenia.SDK.Road;
using Mimenia.SDK.Tutorial;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scene
{
    /// <summary>
    /// The town: the camera, the player's population, the shop, storage and sale windows, the entities' view prefabs,
    /// the fences, path and road, the traffic, the areas with their borders and the area a version change clears.
    /// </summary>
    static void BuildWorld(GameObject _root)
    {
        var camera = Add("GameCamera", _root).AddComponent<GameCamera>();
        // Tilts the view 45 degrees down about the x axis.
        camera.camera.transform.localRotation = Quaternion.Euler(45, 0, 0);
        _root.transform.Find("Player").gameObject.AddComponent<Population>();

        GameObject gui = _root.transform.Find("GUI").gameObject;
        var shop = Add("ShopWindow", gui).AddComponent<ShopWindow>();
        ItemList(shop, "list", Template<EntryItemPrefab>());
        // The point where a building bought in the shop is placed.
        Set(shop, "buildPoint", new Vector3(0, 0, -20));
        // One button per shop tab, under the shop's existing "tabs" child.
        foreach (string tab in new[] { "house", "factory", "farm", "decorations" })
            Add(tab, Child(shop, "tabs")).AddComponent<Button>();
        ItemList(AddWindow<UINewStorage>(gui), "list", Template<EntryItemPrefab>());
        AddWindow<UISaleItem>(gui);
        AddWindow<UIMoveBuildingsInStorage>(gui);
        AddWindow<UISaleBuilding>(gui);

        // Must come before the spawners below: Entity("Citizen") and Entity("House").prefab depend
        // on the prefabs being registered here.
        BuildPrefabs(Add("Prefabs", _root));

        var town = Add("Town", _root);
        Set(town.AddComponent<HouseFenceBuilder>(), "price", new Item(1, 8));
        // The last path point, (48, 0, 50), falls inside the free area's box below and is the
        // point it is told to ignore.
        Points(Add("Path", town).AddComponent<Path>(), new Vector3(10, 0, -5), new Vector3(50, 0, 52), new Vector3(48, 0, 50));
        Points(Add("Road", town).AddComponent<TheRoad>(), new Vector3(-40, 0, -10), new Vector3(50, 0, 46), new Vector3(90, 0, -10));
        var car = Add("Car", town);
        // Kept inactive as the car template the spawner is given.
        car.SetActive(false);
        var cars = Add("CarSpawner", town).AddComponent<CarSpawner>();
        cars.Car = car.AddComponent<TownUnitCar>();
        Add("CitizenSpawner", town).AddComponent<CitizenSpawner>().Citizen = Entity("Citizen");

        var areas = Add("Areas", town).AddComponent<AreaManager>();
        // Made through CreateInstance, as ScriptableObjects can't be built with new.
        var info = (AreaInfoByOrder)ScriptableObject.CreateInstance(typeof(AreaInfoByOrder));
        // Two unlock entries, each with a level, a population, a price and rewards.
        info.OrderedInfo = new[]
        {
            new AreaInfoByOrder.UnlockInfo { Level = 1, Population = 50, Price = { new Item(1, 50) }, Rewards = { new Item(2, 5) } },
            new AreaInfoByOrder.UnlockInfo { Level = 2, Population = 80, Price = { new Item(1, 200) }, Rewards = { new Item(2, 10) } },
        };
        areas.Info = info;
        // Area1 starts unlocked and counts as the one default unlock; Area2 and Area3 sit 40 units
        // apart on x and start locked.
        areas.AreasUnlocked = new List<Area> { AddArea(areas, "Area1", 0, 0) };
        areas.UnlockedByDefaultCount = 1;
        AddArea(areas, "Area2", 40, 0);
        // Area3 costs one extra item on top of its own price.
        AddArea(areas, "Area3", 80, 0).Price.Add(new Item(2, 3));

        var free = Add("FreeArea", town);
        free.transform.position = new Vector3(50, 0, 50);
        var reactor = free.AddComponent<VCFreeArea>();
        // An empty array, so nothing is skipped by entity id.
        reactor.EntitiesToIgnore = new ushort[0];
        reactor.PathToIgnore.Add(new Vector3(48, 0, 50));
        // The box is 10 units wide around (50, 0, 50): it spans x and z from 45 to 55, covering
        // the path's last two points and the road's middle point (50, 0, 46).
        reactor.Collider = free.AddComponent<BoxCollider>();
        reactor.Collider.size = new Vector3(10, 10, 10);
        // The tutorial started by this area's trigger; a child named "Moved" must already exist
        // under the root.
        reactor.LaunchOnTrigger = _root.transform.Find("Moved").GetComponent<Tutorial>();
    }

    /// <summary>
    /// The view prefabs of the entities (hidden templates): each carries its EntityView and the parts its entity's
    /// code sets up.
    /// </summary>
    static void BuildPrefabs(GameObject _holder)
    {
        Prefab(_holder, "House").AddComponent<HouseView>();
        // Relies on the House prefab registered just above.
        Add("Fence", Entity("House").prefab).AddComponent<SpriteRenderer>();
        Prefab(_holder, "Fountain").AddComponent<HouseView>();

        var storage = Prefab(_holder, "Storage");
        storage.AddComponent<SpriteRenderer>();
        storage.AddComponent<DropTargetSample>();
        storage.AddComponent<Store>().StorageUpgradeSprites = new[]
        {
            new Store.StorageUpgradeSprite { Level = 0, StorageSprite = new Sprite { name = "storage_small" } },
            new Store.StorageUpgradeSprite { Level = 1, StorageSprite = new Sprite { name = "storage_medium" } },
            new Store.StorageUpgradeSprite { Level = 2, StorageSprite = new Sprite { name = "storage_large" } },
        };

        foreach (string name in new[] { "Sawmill", "Cow" })
        {
            var skeleton = Prefab(_holder, name);
            // The handle drives the animation component on the same object.
            skeleton.AddComponent<SkeletonHandle>().Skeleton = skeleton.AddComponent<SkeletonAnimation>();
        }
        Prefab(_holder, "Garbage");
        var railway = Prefab(_holder, "Railway");
        railway.AddComponent<RailwayStation>();
        railway.AddComponent<Animator>();
        Add("Chest", railway).AddComponent<Animator>();
        Prefab(_holder, "Port");

        var site = Prefab(_holder, "Construction");
        site.AddComponent<HouseView>();
        var tent = site.AddComponent<TentGenerator>();
        // The tent box gets its three faces as children.
        foreach (string side in new[] { "front", "back", "roof" })
            Add(side, tent.TentBox);
        // The shadow's material uses the shader found by the name "tent_inside".
        tent.ShadowBox.AddComponent<MeshRenderer>().material = new Material(Shader.Find("tent_inside"));

        var citizen = Prefab(_holder, "Citizen");
        citizen.AddComponent<Unit>();
        citizen.AddComponent<UnitAppearance>().IdleAnimationStates = new[] { "idle", "wave" };
        citizen.AddComponent<Animator>();
    }

    /// <summary>
    /// The entity data's view prefab, hidden, with its EntityView.
    /// </summary>
    static GameObject Prefab(GameObject _holder, string _entity)
    {
        var prefab = Add(_entity + "Prefab", _holder);
        prefab.SetActive(false);
        prefab.AddComponent<EntityView>();
        // Registers the template on the entity's data; the name must match an entry.
        Entity(_entity).prefab = prefab;
        return prefab;
    }

    static EntityData Entity(string _name)
    {
        // Returns the first entry whose name matches, cast to EntityData.
        return (EntityData)EntityDatabase.instance.entries.Find(e => e.name == _name);
    }

    /// <summary>
    /// A road's point objects.
    /// </summary>
    static void Points(Component _road, params Vector3[] _points)
    {
        // Children point0, point1 and so on, in world positions, are the points the road reads.
        for (int i = 0; i < _points.Length; i++)
            Add("point" + i, _road.gameObject).transform.position = _points[i];
    }

    /// <summary>
    /// An area of 20 × 20 at x, z with its border: fence pieces (a hidden template) and the filler.
    /// </summary>
    static Area AddArea(AreaManager _manager, string _name, float _x, float _z)
    {
        var area = Add(_name, _manager.gameObject).AddComponent<Area>();
        area.transform.position = new Vector3(_x, 0, _z);
        var border = area.ZoneBorder = Add("ZoneBorder", area.gameObject).AddComponent<ZoneBorder>();
        // The border spans 20 units on x and z from the area's position.
        border.Max = new Vector3(20, 0, 20);
        var piece = Add("FencePiece", border.gameObject);
        // A hidden template piece for the border to copy.
        piece.SetActive(false);
        Add("sprite", piece).AddComponent<SpriteRenderer>();
        var fence = piece.AddComponent<ZoneBorderFence>();
        fence.FenceFront = new Sprite { name = "fence_front" };
        fence.FenceBack = new Sprite { name = "fence_back" };
        fence.Gap = 5f;
        border.Element = fence;
        var filler = Add("Filler", border.gameObject).AddComponent<ZoneBorderFiller>();
        // The filler uses the same fence piece that the border lays out.
        filler.Part = fence;
        border.Plane = filler;
        return area;
    }
}
