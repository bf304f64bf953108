namespace Mimenia.SDK.Entities
{
    public class EntityDatabase : Database
    {
        public static EntityDatabase instance { get { throw null; } }
        public int maxID;
    }
}
