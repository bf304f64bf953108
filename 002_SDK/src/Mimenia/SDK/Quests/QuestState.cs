/*
 * A quest is either still active or complete.
 */
namespace Mimenia.SDK.Quests
{
    public enum QuestState { Active, Complete }
}
