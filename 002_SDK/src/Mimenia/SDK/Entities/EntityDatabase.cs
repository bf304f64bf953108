using System;
using System.Collections.Generic;
using UnityEngine;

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

        /// <summary>
        /// The entities a new player's town starts with.
        /// </summary>
        public List<StartEntity> startEntities = new List<StartEntity>();

        public override string GetCategory(byte _index)
        {
            return ((EntityCategory)_index).ToString();
        }

        [Serializable]
        public class StartEntity
        {
            public int entityId;
            public Vector3 position;
        }
    }
}
