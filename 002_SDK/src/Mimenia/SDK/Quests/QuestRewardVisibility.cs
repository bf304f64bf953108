/*
 * Visibility levels for a quest reward; Normal is the only one.
 */
namespace Mimenia.SDK.Quests
{
    public enum QuestRewardVisibility { Normal }
}
