using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Mimenia.SDK;
using Mimenia.SDK.Entities;

/// <summary>
/// Town citizens: while enabled, a citizen starts from one of the current player's buildings to
/// another every interval, up to its count.
/// </summary>
public class CitizenSpawner : MonoBehaviour
{
    public static CitizenSpawner Instance;
    public bool IsEnabled = true;
    public EntityData Citizen;
    public float Interval = 5f;
    public int MaxCount = 3;

    readonly List<EntityBase> citizens = new List<EntityBase>();

    void Awake()
    {
        Instance = this;
    }

    IEnumerator Start()
    {
        while (true)
        {
            yield return new WaitForSeconds(Interval);
            citizens.RemoveAll(c => c.ViewObject == null);
            List<EntityBase> buildings = Player.Current.Entities.GetEntities(e => !(e is EntityCitizen) && e.ViewObject != null);
            if (!IsEnabled || citizens.Count >= MaxCount || buildings.Count < 2)
                continue;
            EntityBase from = buildings.GetRandom();
            buildings.Remove(from);
            var citizen = (EntityCitizen)EntityBase.Create(Citizen, from.ViewObjectPosition);
            citizen.StartMoving(buildings.GetRandom());
            citizens.Add(citizen);
        }
    }
}
