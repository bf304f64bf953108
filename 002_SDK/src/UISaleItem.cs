/*
 * Window for selling either a stack of items or stored entities for coins. Init picks exactly one
 * of the two modes and clears the other, and Up, Down and SaleItem branch on which field is set.
 * The amount can be stepped between 1 and the number owned while the count and price labels are
 * redrawn. Listeners are added on open and removed on close, and closing reopens the storage
 * window.
 */
using System;
using Mimenia.SDK;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Items;
using UnityEngine;
using UnityEngine.UI;
using Mimenia.SDK.Plugins;

public class UISaleItem : WindowBase
{
    [SerializeField] private Button saleButton;
    [SerializeField] private Image itemImage;
    [SerializeField] private Text itemForLoadText;
    [SerializeField] private Text priceText;
    [SerializeField] private Button upButton;
    [SerializeField] private Button downButton;
    [SerializeField] private Button closeButton;

    /// <summary>
    /// Set in Awake, so it refers to the most recently awoken instance.
    /// </summary>
    public static UISaleItem Instance;
    
    private Item selectedItem;
    private EntityData selectedEntity;
    /// <summary>
    /// Number of entities chosen for sale in entity mode.
    /// </summary>
    private int entityCount;
    /// <summary>
    /// Coin value of one entity, computed once in Init(EntityData).
    /// </summary>
    private Item priceItem;
    
    protected override void Awake()
    {
        Instance = this;
        base.Awake();
    }
    
    public override void OnOpen()
    {
        saleButton.onClick.AddListener(SaleItem);
        upButton.onClick.AddListener(Up);
        downButton.onClick.AddListener(Down);
        closeButton.onClick.AddListener(() => Close());
    }

    public override void OnClose()
    {
        saleButton.onClick.RemoveAllListeners();
        upButton.onClick.RemoveAllListeners();
        downButton.onClick.RemoveAllListeners();
        closeButton.onClick.RemoveAllListeners();
        // Closing always returns to the storage window, whether the sale finished or was
        // cancelled.
        GUIManager.Instance.GetWindow<UINewStorage>().Open();
    }

    public void Init(Item item)
    {
        itemImage.sprite = item.Data.icon;
        var planCount = Player.Current.Items.ItemCount(item.id);
        // Starts at half the owned amount, rounded down, or 1 when only one is owned; for example,
        // 7 owned gives 3 and the label "3/7". Math.Truncate makes the result a double, hence the
        // cast below.
        var saleCount = planCount == 1 ? 1 : Math.Truncate((double)planCount / 2);
        itemForLoadText.text = $"{saleCount}/{planCount}";
        priceText.text = (saleCount * item.Data.BasicPrice).ToString();
        
        selectedEntity = null;
        selectedItem = item;
        // The passed Item's Count is overwritten and then serves as the amount to sell.
        selectedItem.Count = (int)saleCount;
    }

    public void Init(EntityData entity)
    {
        itemImage.sprite = entity.icon;
        var plCount = Player.Current.Entities.GetEntitiesInStorage(entity.id).Count;
        var saleCount = 1;
        itemForLoadText.text = $"{saleCount}/{plCount}";
        var price = EntityHelper.SellPrice(entity);

        var coinsId = Player.Current.Items.Coins.id;
        
        // Sell prices not already in coins are converted through BasicPrice, and both cases pay
        // 75%, truncated. For example, 40 coins gives 30, and 2 of an item with BasicPrice 50
        // gives 75.
        priceItem = price.id != coinsId
            ? new Item(coinsId, (int) (price.Data.BasicPrice * price.Count * .75f))
            : new Item(coinsId, (int) (price.Count * .75f));
        
        priceText.text = (saleCount * priceItem.Count).ToString();

        selectedItem = null;
        selectedEntity = entity;
        entityCount = 1;
    }
    
    private void Up()
    {
        if (selectedItem != null)
        {
            // The owned count is read again on each press, so the cap follows the current
            // inventory.
            if (selectedItem.Count < Player.Current.Items.ItemCount(selectedItem.id))
            {
                selectedItem.Count += 1;
                itemForLoadText.text = $"{selectedItem.Count}/{Player.Current.Items.ItemCount(selectedItem.id)}";
                priceText.text = (selectedItem.Count * selectedItem.Data.BasicPrice).ToString();
            }
        }
        else if (selectedEntity != null)
        {
            var plCount = Player.Current.Entities.GetEntitiesInStorage(selectedEntity.id).Count;

            if (entityCount < plCount)
            {
                entityCount++;
                itemForLoadText.text = $"{entityCount}/{plCount}";
                priceText.text = (entityCount * priceItem.Count).ToString();
            }
        }
    }

    private void Down()
    {
        if (selectedItem != null)
        {
            // The amount never drops below 1.
            if (selectedItem.Count > 1)
            {
                selectedItem.Count -= 1;
                itemForLoadText.text = $"{selectedItem.Count}/{Player.Current.Items.ItemCount(selectedItem.id)}";
                priceText.text = (selectedItem.Count * selectedItem.Data.BasicPrice).ToString();
            }
        }
        else if (selectedEntity != null)
        {
            var plCount = Player.Current.Entities.GetEntitiesInStorage(selectedEntity.id).Count;

            if (entityCount > 1)
            {
                entityCount--;
                itemForLoadText.text = $"{entityCount}/{plCount}";
                priceText.text = (entityCount * priceItem.Count).ToString();
            }
        }
    }

    private void SaleItem()
    {
        if (selectedItem != null)
        {
            // The items are removed before the coins are added, paying BasicPrice for each unit
            // sold.
            Player.Current.Items.RemoveItem(selectedItem, gameObject, StatisticTag.SalesExperience);
            Player.Current.Items.AddItem(Player.Current.Items.Coins.id, selectedItem.Count * selectedItem.Data.BasicPrice,
                gameObject, StatisticTag.SalesExperience, ProcessMethod.MaximumAddition, DisplayType.Normal);
        }
        else if (selectedEntity != null)
        {
            // Entities are taken out of storage one at a time, entityCount times.
            for (var i = 0; i < entityCount; i++)
            {
                Player.Current.Entities.RemoveEntityFromStorage(selectedEntity);
            }

            Player.Current.Items.AddItem(Player.Current.Items.Coins.id, entityCount * priceItem.Count, gameObject,
                StatisticTag.SalesExperience, ProcessMethod.MaximumAddition, DisplayType.Normal);
        }

       Close();
    }
}
