namespace Mimenia.SDK.Quests
{
    public class QuestDatabase : Database
    {
        public static QuestDatabase Instance { get { throw null; } }
        public QuestData this[int id] { get { throw null; } }
    }
}
