/*
 * Sell-confirmation version of the storage window. Init works out a coin price from the entity's
 * sell price plus, for a fenced house, its fence price. It shows that price with the building icon
 * and then hands over to the base Init to open the window and bind the buttons. Confirming closes
 * the window, removes a house's fence and sells the entity for the stored price.
 */
using Mimenia.SDK.Entities;
using Mimenia.SDK.Fences;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Items;
using Mimenia.SDK.Road;
using Mimenia.SDK.Statistics;
using UnityEngine;
using UnityEngine.UI;
using Mimenia.SDK;

public class UISaleBuilding : UIMoveBuildingsInStorage
{

    [SerializeField]
    protected Button closeButton;

    [SerializeField]
    protected Image priceIcon;

    [SerializeField]
    protected Text priceText;

    private Item priceItem;

    public static new void Show(EntityBase entity)
    {
        GUIManager.Instance.GetWindow<UISaleBuilding>().Init(entity);
    }

    public override void Init(EntityBase entity)
    {
        bool canOpen = entity.EntityData.Category == EntityCategory.Factory ||
                       entity.EntityData.Category == EntityCategory.Farm ||
                       entity.EntityData.Category == EntityCategory.House ||
                       entity.EntityData.Category == EntityCategory.SpechialFactory;

        // Pending path edits are cancelled only for factory, farm, house and special factory
        // buildings.
        if (canOpen)
            Path.Instance.CancelChanges();
       
        Item fencePrice = null;
        if (entity.EntityData.Category == EntityCategory.House && HouseFenceBuilder.Instance.FenceExists(entity.ID, -1))
        {
            HouseFenceBuilder.Instance.ReBuild(entity.ID);
            fencePrice = HouseFenceBuilder.Instance.GetFencePrice(entity.ID);
        }

        Item objPrice = EntityHelper.SellPrice(entity.EntityData);
        int coinsId = Player.Current.Items.Coins.id;
        // A non-coin price is converted at BasicPrice times Count, and both kinds pay 75%,
        // truncated: 4 items of BasicPrice 10 give 30 coins, and 100 coins give 75.
        priceItem = (objPrice.id != coinsId)? new Item(coinsId, (int)(objPrice.Data.BasicPrice * objPrice.Count *0.75f)) : new Item(coinsId, (int)(objPrice.Count * 0.75f));
        // The fence price goes through the same conversion and is added to the building price.
        if (fencePrice != null)
            priceItem += fencePrice.id != coinsId ? new Item(coinsId, (int)(fencePrice.Data.BasicPrice * fencePrice.Count * 0.75f)) : new Item(coinsId, (int)(fencePrice.Count * 0.75f));

        priceIcon.sprite = priceItem.Data.icon;
        priceText.text = priceItem.Count.ToString();

        houseIcon.sprite = entity.EntityData.icon;

        base.Init(entity);
    }

    public override void OkButtonClick(EntityBase entity)
    {
        // Unlike the base, this closes before resetting the selected object, and it sells the
        // entity instead of storing it.
        Close();
        UIMainInterface.MainInterface.StartCoroutine(UIMainInterface.MainInterface.ResetObject(false));

        if (entity.EntityData.Category == EntityCategory.House)
        {
            HouseFenceBuilder.Instance.DeleteFence(entity.ID);
        }

        Player.Current.Entities.SaleEntity(entity, priceItem);
    }

    public override void OnOpen()
    {
        this.closeButton.onClick.AddListener(() => { Close(); });
        base.OnOpen();
    }

    public override void OnClose()
    {
        this.closeButton.onClick.RemoveAllListeners();
        base.OnClose();
    }
}
