namespace Mimenia.SDK.Entities
{
    /// <summary>
    /// Database of entity types (EntityData).
    /// </summary>
    public class EntityDatabase : Database
    {
        public static EntityDatabase instance { get { return DataManager.entities; } }

        /// <summary>
        /// Highest entity id.
        /// </summary>
        public int maxID;

        public override string GetCategory(byte _index)
        {
            return ((EntityCategory)_index).ToString();
        }
    }
}
