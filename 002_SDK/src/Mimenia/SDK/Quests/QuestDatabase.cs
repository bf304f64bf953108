using System;

namespace Mimenia.SDK.Quests
{
    public class QuestDatabase : Database
    {
        public static QuestDatabase Instance { get { throw new NotImplementedException(); } }
        public QuestData this[int id] { get { throw new NotImplementedException(); } }
    }
}
