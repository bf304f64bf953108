using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Mimenia.SDK.Items;
using Mimenia.SDK.Plugins;

namespace Mimenia.SDK.Entities
{
    /// <summary>
    /// A player's entities: those on the map and those kept in the storage; saved with the player.
    /// </summary>
    public class PlayerEntities
    {
        readonly Player player;
        internal readonly List<EntityBase> Placed = new List<EntityBase>();
        internal readonly List<EntityBase> Stored = new List<EntityBase>();
        ushort lastID;

        public PlayerEntities(Player _player)
        {
            player = _player;
        }

        public Player Player { get { return player; } }

        internal ushort NewID()
        {
            return ++lastID;
        }

        public T GetEntity<T>() where T : EntityBase
        {
            return (T)Placed.Find(e => e is T);
        }

        /// <summary>
        /// The entity whose data has that name.
        /// </summary>
        public EntityBase GetEntity(string name)
        {
            return Placed.Find(e => e.EntityData.name == name);
        }

        public List<T> GetEntities<T>() where T : EntityBase
        {
            return new List<T>(Placed.OfType<T>());
        }

        public List<EntityBase> GetEntities()
        {
            return new List<EntityBase>(Placed);
        }

        public List<EntityBase> GetEntities(Func<EntityBase, bool> filter)
        {
            return new List<EntityBase>(Placed.Where(filter));
        }

        /// <summary>
        /// Takes the entity off the map into the storage; flag: the game moves it (a version
        /// change), not the player.
        /// </summary>
        public void AddEntityInStorage(EntityBase entity, bool flag = false)
        {
            entity.Destroy();
            Stored.Add(entity);
        }

        /// <summary>
        /// Puts a stored entity back on the map where it stood.
        /// </summary>
        public void PlaceEntityFromStorage(EntityBase entity)
        {
            Stored.Remove(entity);
            entity.Place();
        }

        /// <summary>
        /// Takes the entity off the map for the price.
        /// </summary>
        public void SaleEntity(EntityBase entity, Item price)
        {
            entity.Destroy();
            player.Items.AddItem(price, null, StatisticTag.SalesExperience, ProcessMethod.NoCheck);
        }

        public List<EntityBase> GetEntitiesInStorage(int entityDataId)
        {
            return Stored.FindAll(e => e.EntityData.id == entityDataId);
        }

        /// <summary>
        /// Removes one stored entity of that data.
        /// </summary>
        public void RemoveEntityFromStorage(EntityData data)
        {
            Stored.Remove(Stored.Find(e => e.EntityData == data));
        }

        /// <summary>
        /// {"last": last id, "list": [entity, …]}; a stored entity has "stored": true. Walking
        /// citizens are not kept.
        /// </summary>
        public JsonObject Serialize()
        {
            JsonArray list = new JsonArray();
            foreach (EntityBase entity in Placed.Concat(Stored))
            {
                if (entity is EntityCitizen)
                    continue;
                JsonObject save = entity.Serialize();
                if (Stored.Contains(entity))
                    save["stored"] = true;
                list.Add(save);
            }
            JsonObject data = new JsonObject();
            data["last"] = (int)lastID;
            data["list"] = list;
            return data;
        }

        /// <summary>
        /// Takes every entity off the map (clearing: they no longer count) and empties the storage.
        /// </summary>
        public void Clear()
        {
            foreach (EntityBase entity in GetEntities())
                entity.Destroy(true);
            Stored.Clear();
        }

        /// <summary>
        /// Clears the entities, then takes them back from Serialize's data; null gives a new
        /// player's entities.
        /// </summary>
        public void Deserialize(JsonObject _data)
        {
            Clear();
            lastID = 0;
            if (_data == null)
            {
                foreach (EntityDatabase.StartEntity start in EntityDatabase.instance.startEntities)
                    EntityBase.Create((EntityData)EntityDatabase.instance[start.entityId], start.position, this);
                return;
            }
            lastID = _data.Get<ushort>("last");
            foreach (JsonObject save in (JsonArray)_data["list"])
            {
                Vector3 position = new Vector3(save.Get<float>("x"), save.Get<float>("y"), save.Get<float>("z"));
                EntityBase entity = EntityBase.New((EntityData)EntityDatabase.instance[save.Get<int>("data")], position, this);
                entity.Deserialize(save);
                if (save.Get<bool>("stored"))
                    Stored.Add(entity);
                else
                    entity.Place();
            }
        }
    }
}
