/*
 * QuestData keeps its category as a byte; GetCategory turns it back into a name.
 */
namespace Mimenia.SDK.Quests
{
    public enum QuestCategory { Generic, Story, Character, Special }
}
