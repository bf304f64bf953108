using UnityEngine;
using Mimenia.SDK.Entities;

public class EntityData : DatabaseEntry
{
    public static event EntityData.CanBuyHandler OnCanBuy;
    public EntityCategory Category;
    public GameObject prefab;
    public T GetSettings<T>() { throw null; }
    public delegate void CanBuyHandler(EntityData _entity, ref bool _buy, ref string _msg);
}
