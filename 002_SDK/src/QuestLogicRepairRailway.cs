/*
 * Completes a quest once the marquee entity is repaired, subscribing to its repair event on quest
 * begin and unsubscribing on end.
 */
using Mimenia.SDK;
using Mimenia.SDK.Entities;
using UnityEngine;

public class QuestLogicRepairRailway : QuestLogic
{
    public const string Name = "Quests/RailwayRepair";

    EntityMarquee mrq;

    protected override void OnQuestBegin()
    {
        base.OnQuestBegin();
        mrq = Player.Active.Entities.GetEntity<EntityMarquee>();
        mrq.OnRepaired += OnRepair;
    }

    protected override void OnStart()
    {
        // Completes at once if the marquee is already repaired.
        if (mrq.IsRepaired)
            Complete();
    }

    void OnRepair()
    {
        // Progress is signalled before completion.
        onProgressUpdate.Execute();
        Complete();
    }

    protected override void OnEnd()
    {
        // Detaching stops later repairs from calling this quest.
        mrq.OnRepaired -= OnRepair;
    }

    public override QuestActions.Objective GetObjectivesInfo()
    {
        return new QuestActions.Objective(this, "QuestRailwayRepair".Localize(), Player.Current.Quests.DeliveryRepaired);
    }
    public override void Show()
    {
        ShowObject(Player.Current.Entities.GetEntity("Railway"), false);
    }
}
