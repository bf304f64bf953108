/*
 * Quest kinds: an order, a camelcade task or a car quest.
 */
namespace Mimenia.SDK.Quests
{
    public enum QuestType { ORDER, FinishCamelcadeTask, FinishCarQuest }
}
