/*
 * Tracks a quest whose goal is removing garbage entities. Once the quest begins it subscribes to
 * the static garbage-removed event and counts every removal into the objective's progress. It
 * completes when progress reaches GarbageCount, and OnEnd unsubscribes. The cost is twice the
 * target count, and the bonus reward scales RewardPerClick by that cost.
 */
using Mimenia.SDK;
using Mimenia.SDK.Entities;
using Mimenia.SDK.Items;

public class QuestLogicClearGarbage : QuestLogic<QuestLogicClearGarbage_Objective>
{
    public const string Name = "Quests/ClearGarbage";

    public const string Description = "Очистить определенный процент мусора на карте";
    
    public ItemFloat[] RewardPerClick;

    protected override void OnQuestBegin()
    {
        base.OnQuestBegin();
        EntityGarbage.OnRemoved += OnRemoved;
    }

    public override bool ShouldAbandon()
    {
        // The int cast truncates, so a GarbageCount of 2.9 counts as 2 and the quest is abandoned.
        return (int)Obj.GarbageCount < 3;
    }

    protected override void OnStart()
    {
        // Progress restored from an earlier session may already meet the target, for example 5 of
        // 5, so the quest completes at once.
        if (Obj.Progress >= Obj.GarbageCount) Complete();
    }

    protected override void OnEnd()
    {
        EntityGarbage.OnRemoved -= OnRemoved;
    }

    private void OnRemoved(EntityGarbage _entityGarbage)
    {
        // Any garbage removal on the map counts, not only removals of clickable garbage.
        Obj.Progress++;
        onProgressUpdate.Execute();

        if (Obj.Progress >= Obj.GarbageCount) Complete();
    }

    public override int GetCost()
    {
        // For example, a GarbageCount of 10 gives a cost of 20.
        return (int) Obj.GarbageCount * 2;
    }

    public override Item[] GetBonusReward()
    {
        return RewardPerClick.Convert(GetCost());
    }

    public override QuestActions.Objective GetObjectivesInfo()
    {
        return new QuestActions.Objective(this, Language.Get("QuestClearGarbage") + " x " + (int) Obj.GarbageCount, Language.Get("QuestClearGarbage_hint"), Icons.wip.GetSprite(), Obj.Progress,
            (int) Obj.GarbageCount);
    }

    public override void Show()
    {
        ShowObject(Mimenia.SDK.Player.Current.Entities.GetEntities((EntityBase e) =>
        {
            // Only clickable garbage entities are passed to ShowObject.
            if (!(e is EntityGarbage)) return false;
            var data = e.GetData<ComponentMapObjectData>();
            return data.IsClickable;
        }), false);
    }
}
