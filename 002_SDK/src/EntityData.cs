using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Mimenia.SDK.Entities;
using Mimenia.SDK.Items;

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
    [SerializeField] private List<ScriptableObject> components = new List<ScriptableObject>();

    /// <summary>
    /// The class of its entities (EntityBase when not set).
    /// </summary>
    public TypeSerialized EntityType;

    /// <summary>
    /// The window a tap on its entities opens (its type name), none when empty.
    /// </summary>
    public string Window;

    /// <summary>
    /// Price in the shop; null: not sold there.
    /// </summary>
    public Item Price;

    /// <summary>
    /// Seconds its construction takes; for a producer also the time it makes its product in.
    /// </summary>
    public int Time;

    /// <summary>
    /// Items a repairable entity's repair takes.
    /// </summary>
    public List<Item> RepairPrice = new List<Item>();

    /// <summary>
    /// Ids of the items its entities drop (ToolsDropper).
    /// </summary>
    public int[] Drops = new int[0];

    /// <summary>
    /// Its size in cells (and height), which its construction tent takes.
    /// </summary>
    public Vector3 Size = new Vector3(2, 2, 2);

    /// <summary>
    /// Asks the OnCanBuy handlers; false, with the message key of the one that refused, when it
    /// can't be bought.
    /// </summary>
    public bool CanBuy(out string _msg)
    {
        bool buy = true;
        _msg = null;
        if (OnCanBuy != null)
            OnCanBuy(this, ref buy, ref _msg);
        return buy;
    }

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
