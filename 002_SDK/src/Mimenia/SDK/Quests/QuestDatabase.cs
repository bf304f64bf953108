namespace Mimenia.SDK.Quests
{
    public class QuestDatabase : Database
    {
        public static QuestDatabase Instance { get { return DataManager.quests; } }

        /// <summary>
        /// The quest with that id, null for an unknown id.
        /// </summary>
        public new QuestData this[int id] { get { return (QuestData)base[id]; } }

        public override string GetCategory(byte _index)
        {
            return ((QuestCategory)_index).ToString();
        }
    }
}
