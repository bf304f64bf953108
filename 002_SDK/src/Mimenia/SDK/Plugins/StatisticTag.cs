/*
 * Tags why items are added; order rewards come in under COMPLETEORDER.
 */
namespace Mimenia.SDK.Plugins
{
    public enum StatisticTag { QUEST, REPAIR, LoadItem, SPEEDUPORDER, COMPLETEORDER, FINISHQUEST, QuestSpeedUp, SPEEDUP, SLOTBUY, SalesExperience, SuperFriend, VOTE_REQUEST, VOTE_FOLLOW, TOWN_NAMED, BUILD, COMPLETE, TAPJOY }
}
