using System;
using UnityEngine;
using UnityEngine.UI;
using Mimenia.SDK;
using Mimenia.SDK.Entities;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Plugins;

/// <summary>
/// The shop: the entities of one category with their prices (its tabs, named after the categories,
/// switch it). Buying one that can be bought pays its price and places its construction site.
/// </summary>
public class ShopWindow : WindowBase
{
    public static ShopWindow instance;

    [SerializeField] private GUIList list;
    [SerializeField] private Transform tabs;
    [SerializeField] private Button closeButton;

    /// <summary>
    /// Where the first site goes; the next ones stand in a row beside it.
    /// </summary>
    [SerializeField] private Vector3 buildPoint;

    EntityCategory category = EntityCategory.House;

    /// <summary>
    /// Awake with the scene, so that the instance is there before the shop first opens; it starts
    /// closed.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        instance = this;
        gameObject.SetActive(false);
        closeButton.onClick.AddListener(Close);
        for (int i = 0; i < tabs.childCount; i++)
        {
            var tab = (EntityCategory)Enum.Parse(typeof(EntityCategory), tabs.GetChild(i).name, true);
            tabs.GetChild(i).GetComponent<Button>().onClick.AddListener(() => changeCategory(tab));
        }
    }

    public override void OnOpen()
    {
        changeCategory(category);
    }

    public void changeCategory(EntityCategory category)
    {
        this.category = category;
        list.Clear();
        int index = 0;
        foreach (EntityData data in EntityDatabase.instance.entries)
        {
            if (data.Category == category && data.Price != null)
                ((EntryItemPrefab)list.getElement(index++)).Init(data, data.Price.Count.ToString(), () => Buy(data));
        }
    }

    /// <summary>
    /// A refusal of the can-buy check is shown; else the price is paid and the site placed.
    /// </summary>
    void Buy(EntityData _data)
    {
        string msg;
        if (!_data.CanBuy(out msg))
        {
            SoaringText.instance.Init(Language.Get(msg));
            return;
        }
        Payment.Pay(_data.Price, StatisticTag.BUILD, () =>
        {
            Close();
            EntityBuilder.Construct(_data, buildPoint + new Vector3(4 * Player.Current.Entities.GetEntities().Count, 0, 0));
        });
    }
}
