using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Mimenia.SDK.Road;

/// <summary>
/// Town traffic: while enabled, a copy of its car starts along the road every interval, up to its
/// count, when the road's start is free.
/// </summary>
public class CarSpawner : MonoBehaviour
{
    public static CarSpawner Instance;
    public bool IsEnabled = true;
    public TownUnit Car;
    public float Interval = 4f;
    public int MaxCount = 3;

    readonly List<TownUnit> cars = new List<TownUnit>();

    void Awake()
    {
        Instance = this;
    }

    IEnumerator Start()
    {
        while (true)
        {
            yield return new WaitForSeconds(Interval);
            cars.RemoveAll(c => c == null);
            Vector3[] way = TheRoad.Instance.Points.Values.Select(p => p.PointToWorld3D).ToArray();
            if (!IsEnabled || cars.Count >= MaxCount || way.Length < 2 || cars.Exists(c => c.Blocks(way[0])))
                continue;
            TownUnit car = Instantiate(Car);
            car.transform.position = way[0];
            car.Way.AddRange(way);
            car.gameObject.SetActive(true);
            cars.Add(car);
        }
    }
}
