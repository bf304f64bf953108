/*
 * Spawns tourist mobs for a ship visit and tracks them until they return. SpawnTourist runs a
 * coroutine that does one of two things. It either recreates tourists queued by Deserialize at
 * random unlocked-area border points with their saved item counters, or it spawns up to
 * currentShipCapacity new mobs at the wharf point, within each kind's MaxCount. Each tourist
 * reports through OnBack. When none still has a view object, the mobs are destroyed and
 * AllOnTheBoat fires; Awake wires that event to SendShip. Disabling the spawner or a player load
 * destroys all spawned mobs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Mimenia.SDK.Entities;
using Mimenia.SDK.Quests;

/// <summary>
/// Спаун туристов
/// </summary>
public class TouristSpawner : MonoBehaviour
{
    public static TouristSpawner Instance;

    /// <summary>
    /// Handle of the running spawn coroutine, null when idle, so cleanup and respawn can stop it.
    /// </summary>
    Coroutine loading = null;

    public event Action AllOnTheBoat;

    [Serializable]
    class MobKind
    {
        [DatabaseEntryFilter("Customer"), Tooltip("Тип моба")] public EntityData Entity;

        [Tooltip("Максимальное число мобов данного типа на карте.")] public int MaxCount = 1;
        /// <summary>
        /// Created lazily in CreateMob with MaxCount capacity.
        /// </summary>
        [NonSerialized] public List<EntityBase> Existing;
    }

    [SerializeField]
    MobKind[] mobs = new MobKind[0];

    /// <summary>
    /// Every mob created here, across all kinds; used for cleanup, return checks and saving.
    /// </summary>
    List<EntityBase> existing = new List<EntityBase>();

    private bool isEnabled = true;

    public bool IsEnabled
    {
        get { return isEnabled; }
        set
        {
            // Only a real change acts. Turning off stops coroutines and destroys mobs; turning on
            // spawns nothing by itself.
            if (isEnabled == value) return;
            isEnabled = value;
            if (!isEnabled)
            {
                StopAllCoroutines();
                CleanupMobs();
            }
        }
    }

    private void Awake()
    {
        Instance = this;
        Mimenia.SDK.Player.OnBeforeLoad += OnBeforeLoad;
        AllOnTheBoat += Mimenia.SDK.Player.Current.Quests.SendShip;
    }

    private void OnBeforeLoad(Mimenia.SDK.Player _player, bool _b)
    {
        CleanupMobs();
    }

    private void OnDestroy()
    {
        Mimenia.SDK.Player.OnBeforeLoad -= OnBeforeLoad;
    }

    private void CleanupMobs()
    {
        if (loading != null)
        {
            StopCoroutine(loading);
            loading = null;
        }
        // Per-kind lists are only emptied, because the same entities are destroyed through
        // existing below.
        foreach (var type in mobs)
            if (type.Existing != null)
                type.Existing.Clear();
        if (existing != null)
        {
            foreach (var e in existing)
                e.Destroy(false, true);
            existing.Clear();
        }
    }

    private EntityBase CreateMob(MobKind mobType, Mimenia.SDK.Player _player, Vector3 point)
    {
        if (mobType == null) return null;
        if (mobType.Existing == null)
            mobType.Existing = new List<EntityBase>(mobType.MaxCount);
        // Returns null once the kind is at its limit.
        if (mobType.Existing.Count >= mobType.MaxCount) return null;

        var mob = EntityBase.Create(mobType.Entity, point, player: _player.Entities);

        mobType.Existing.Add(mob);
        existing.Add(mob);

        var t = mob as EntityTourist;
        if (t)
        {
            t.OnBack += CheckAllBack;
            t.OnSold += (EntityCitizen citizen, QuestInfo item) => {
                // Each sale increments the current player's ship reward count, whichever player
                // spawned the tourist.
                Mimenia.SDK.Player.Current.Quests.ShipRewardItem.Count++;
            };
        }

        return mob;
    }

    private void CheckAllBack()
    {
        var allBack = true;
        foreach (var e in existing)
        {
            // A mob counts as back once it is null or has no view object; with three tourists, the
            // event fires only after all three qualify.
            if (e != null && e.ViewObject != null)
                allBack = false;
        }
        if (allBack && AllOnTheBoat != null)
        {
            CleanupMobs();
            AllOnTheBoat();
        }
    }

    public void SpawnTourist()
    {
        DoSpawn(Mimenia.SDK.Player.Active);
    }

    private void DoSpawn(Mimenia.SDK.Player _player)
    {
        // A new spawn replaces any in progress; mobs already created by it stay.
        if (loading != null) {
            StopCoroutine(loading);
        }
        loading = StartCoroutine(MobSpawnRoutine(_player));
    }

    System.Collections.IEnumerator MobSpawnRoutine(Mimenia.SDK.Player _player)
    {
        var kndRandom = FilterMobs(_player, mobs);

        yield return new WaitForSeconds(1);

        // Restored tourists take priority; a fresh wave spawns only when nothing was queued.
        if (serializedTourists.Count > 0)
        {
            foreach (var tItems in serializedTourists)
            {
                // Saved entries whose id matches no remaining kind are skipped with no delay.
                var mobType = kndRandom.Find((x) => x.Entity.id == tItems.Key);
                if (mobType != null)
                {
                    var point = AreaManager.instance.AreasUnlocked.GetRandom().ZoneBorder.GetRandomPoint(true);

                    var mob = CreateMob(mobType, _player, point);

                    // Kinds at their MaxCount leave the candidate list, so later picks avoid a
                    // kind that CreateMob would refuse.
                    if (mobType.Existing.Count >= mobType.MaxCount)
                        kndRandom.Remove(mobType);

                    if (mob is EntityTourist)
                        (mob as EntityTourist).ItemCounter = tItems.Value;

                    yield return new WaitForSeconds(UnityEngine.Random.Range(1.0f, 4.0f));
                }
            }
            serializedTourists.Clear();
        }
        else
        {
            // For example, a capacity of 4 spawns up to four mobs, one every 1 to 4 seconds.
            for (int i = 0; i < _player.Quests.currentShipCapacity; i++)
            {
                var mobType = kndRandom.GetRandom();

                CreateMob(mobType, _player, Wharf.Instance.WharfPoint);

                if (mobType.Existing.Count >= mobType.MaxCount)
                    kndRandom.Remove(mobType);

                yield return new WaitForSeconds(UnityEngine.Random.Range(1.0f, 4.0f));
            }
        }
        loading = null;
    }

    private static List<MobKind> FilterMobs(Mimenia.SDK.Player _player, MobKind[] _list)
    {
        // Copies every kind into a new list, so the routine can remove exhausted kinds without
        // changing mobs.
        var kndRandom = new List<MobKind>(_list.Length);

        for (int i = 0; i < _list.Length; i++)
            kndRandom.Add(_list[i]);

        return kndRandom;
    }

    public void SendAllToShip()
    {
        foreach (var entityTourist in existing)
        {
            if (entityTourist is EntityTourist)
                (entityTourist as EntityTourist).BackToShip();
        }

        // With no tourists at all, no OnBack will ever arrive, so the event fires directly.
        if (existing.Count == 0 && AllOnTheBoat != null) AllOnTheBoat();
    }

    public void Serialize(ref JsonObject jsonObject)
    {
        var tours = new JsonArray();

        foreach (var entityBase in existing)
        {
            var e = entityBase as EntityTourist;
            if (e != null)
            {
                var th = new JsonObject();
                // The "idt" and "ic" keys must match those read in Deserialize.
                th.Add("idt", e.EntityData.id);
                th.Add("ic", e.ItemCounter);
                tours.Add(th);
            }
        }

        jsonObject.Add("tourists", tours);
    }

    public void Deserialize(JsonObject _data)
    {
        var tours = JSONHelper.Get(_data, "tourists", (JsonArray) null);
        if (tours == null) return;

        // Iterates backwards, so tourists are queued in reverse save order; entries with a zero
        // item counter are dropped.
        for (int i = tours.Count - 1; i >= 0; i--)
        {
            var tres = (JsonObject) tours[i];

            var idT = JSONHelper.Get(tres, "idt", 0);
            var ic = JSONHelper.Get(tres, "ic", 0);

            if (ic > 0) serializedTourists.Add(new KeyValuePair<int, int>(idT, ic));
        }
    }

    /// <summary>
    /// Filled by Deserialize, then consumed and cleared by the next spawn routine.
    /// </summary>
    private List<KeyValuePair<int, int>> serializedTourists = new List<KeyValuePair<int, int>>();
}
