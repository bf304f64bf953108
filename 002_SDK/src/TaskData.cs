using Mimenia.SDK.Quests;

public class TaskData : DatabaseEntry
{
    public QuestType Category;
    public TaskRewardList RewardList;
}
