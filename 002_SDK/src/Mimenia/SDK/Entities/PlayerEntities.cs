using System;
using System.Collections.Generic;
using Mimenia.SDK.Items;

namespace Mimenia.SDK.Entities
{
    public class PlayerEntities
    {
        public T GetEntity<T>() where T : EntityBase { throw null; }
        public EntityBase GetEntity(string name) { throw null; }
        public List<T> GetEntities<T>() where T : EntityBase { throw null; }
        public List<EntityBase> GetEntities() { throw null; }
        public List<EntityBase> GetEntities(Func<EntityBase, bool> filter) { throw null; }
        public void AddEntityInStorage(EntityBase entity, bool flag = false) { throw null; }
        public void SaleEntity(EntityBase entity, Item price) { throw null; }
        public List<EntityBase> GetEntitiesInStorage(int entityDataId) { throw null; }
        public void RemoveEntityFromStorage(EntityData data) { throw null; }
    }
}
