namespace Mimenia.SDK.Entities
{
    /// <summary>
    /// An entity's data as an object of the map.
    /// </summary>
    public class ComponentMapObjectData : iComponentData
    {
        readonly EntityBase entity;

        public ComponentMapObjectData(EntityBase _entity)
        {
            entity = _entity;
        }

        public EntityBase Entity { get { return entity; } }

        /// <summary>
        /// Its data's map object settings, null if none.
        /// </summary>
        public MapObjectSettings Settings { get { return entity.GetSettings<MapObjectSettings>(); } }

        /// <summary>
        /// It stands on the map with its view, so a tap reaches it.
        /// </summary>
        public bool IsClickable { get { return entity.ViewObject != null; } }
    }
}
