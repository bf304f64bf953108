using System;
using System.Collections.Generic;
using Mimenia.SDK.Items;

namespace Mimenia.SDK.Entities
{
    public class PlayerEntities
    {
        public T GetEntity<T>() where T : EntityBase { throw new NotImplementedException(); }
        public EntityBase GetEntity(string name) { throw new NotImplementedException(); }
        public List<T> GetEntities<T>() where T : EntityBase { throw new NotImplementedException(); }
        public List<EntityBase> GetEntities() { throw new NotImplementedException(); }
        public List<EntityBase> GetEntities(Func<EntityBase, bool> filter) { throw new NotImplementedException(); }
        public void AddEntityInStorage(EntityBase entity, bool flag = false) { throw new NotImplementedException(); }
        public void SaleEntity(EntityBase entity, Item price) { throw new NotImplementedException(); }
        public List<EntityBase> GetEntitiesInStorage(int entityDataId) { throw new NotImplementedException(); }
        public void RemoveEntityFromStorage(EntityData data) { throw new NotImplementedException(); }
    }
}
