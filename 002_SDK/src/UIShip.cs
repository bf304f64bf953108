/*
 * Decides what tapping the ship does by running checks in order: the level gate for repair, the
 * repair window, availability, a pending reward, a running timer and finally the tourist boat
 * window. Every path returns false, and any visible result comes from another window, a reward or
 * a floating message.
 */
using UnityEngine;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Items;
using Mimenia.SDK;
using Mimenia.SDK.Plugins;

public class UIShip : WindowBase
{
    public override bool Open(Mimenia.SDK.Entities.EntityBase _entity)
    {
        // Any player other than the current one gets no response at all.
        if (!Player.Active.IsCurrent())
            return false;

        if (!Player.Current.Quests.ShipIsRepaired)
        {
            if (Player.Current.level < Player.Current.Quests.ShipMinLevel)
            {
                SoaringText.instance.Init(Player.Current.Quests.ShipMinLevel, 1f);
                return false;
            }

            // Repair goes through the repair window, and its callback attempts the repair.
            UIRepairShip.Show(Player.Current.Quests.ShipRepairItems, () => { Player.Current.Quests.TryRepairShip(false); }, StatisticTag.REPAIR, Steamship.instance.gameObject);
            return false;
        }

        if (Steamship.instance.available)
            return false;

        if (Player.Current.Quests.ShipRewardItem.Count > 0)
        {
            Player.Current.Quests.TakeShipReward(Player.Current.Quests.ShipRewardItem);
            return false;
        }
        if (Player.Current.Quests.currentShipTimer > 0)
        {
            SoaringText.instance.Init(Language.Get("ShipComes"));
            return false;
        }

        UITouristBoatInterface.Show();
        return false;
    }
}
