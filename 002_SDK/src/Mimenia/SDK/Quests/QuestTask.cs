/*
 * One asked item of a quest: its id and its count.
 */
namespace Mimenia.SDK.Quests
{
    public class QuestTask
    {
        public int itemID;
        public int itemCount;
    }
}
