using Mimenia.SDK.Entities;

/// <summary>
/// A citizen come to buy: it walks to one of the player's buildings, asking for its request on the
/// way; a tap on it shows the request in the customer window.
/// </summary>
public class EntityCustomer : EntityCitizen
{
    protected override void Init()
    {
        base.Init();
        StartMoving(Player.Entities.GetEntities(e => !(e is EntityCitizen) && e.ViewObject != null && e != Wharf.Instance.EntityWharf).GetRandom());
        TakeQuest();
    }

    public override void OnTap()
    {
        if (Quest != null)
            UIShopInTouristZoneInterface.Show(this);
    }

    /// <summary>
    /// Drops its request; false when it has none.
    /// </summary>
    public bool TryRejectQuest()
    {
        if (Quest == null)
            return false;
        Quest = null;
        return true;
    }

    /// <summary>
    /// Its request was paid: a sale; false when it has none.
    /// </summary>
    public bool TryCompleteQuest()
    {
        if (Quest == null)
            return false;
        Sell();
        return true;
    }
}
