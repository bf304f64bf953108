namespace Mimenia.SDK.Quests
{
    /// <summary>
    /// A task of a delivery quest: still to be done, or done (no longer to be paid).
    /// </summary>
    public enum OtherQuestState { available, unavailable }
}
