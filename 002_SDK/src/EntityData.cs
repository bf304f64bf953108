using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Mimenia.SDK.Entities;

/// <summary>
/// Static description of an entity type.
/// </summary>
public class EntityData : DatabaseEntry
{
    /// <summary>
    /// Raised before a purchase; a handler vetoes with _buy = false and a message key.
    /// </summary>
    public static event EntityData.CanBuyHandler OnCanBuy;

    public EntityCategory Category;
    public GameObject prefab;
    [SerializeField] List<ScriptableObject> components = new List<ScriptableObject>();

    /// <summary>
    /// The settings component T, null if the entity has none.
    /// </summary>
    public T GetSettings<T>()
    {
        return components.OfType<T>().FirstOrDefault();
    }

    public override List<ScriptableObject> ComponentList()
    {
        return components;
    }

    public override string GetCategoryKey()
    {
        return Category.ToString();
    }

    public override byte GetCategoryID()
    {
        return (byte)Category;
    }

    public override void SetCategory(byte _categoryID)
    {
        Category = (EntityCategory)_categoryID;
    }

    public delegate void CanBuyHandler(EntityData _entity, ref bool _buy, ref string _msg);
}
