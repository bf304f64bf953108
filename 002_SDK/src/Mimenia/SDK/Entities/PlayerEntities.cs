using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Mimenia.SDK;
using Mimenia.SDK.Items;
using Mimenia.SDK.Entities;
using Mimenia.SDK.Quests;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Plugins;
using Mimenia.SDK.IAP;
using Mimenia.SDK.Tools;
using Mimenia.SDK.Config;
using Mimenia.SDK.Networking;
using Mimenia.SDK.Road;
using Mimenia.SDK.SocialPlatforms;
using Mimenia.SDK.BannerRouter;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;
using EventHandler = Mimenia.SDK.EventHandler;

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
