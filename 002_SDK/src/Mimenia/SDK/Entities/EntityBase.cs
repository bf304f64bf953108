using System;
using System.Linq;
using Mimenia.SDK.GUI;
using UnityEngine;

using Object = UnityEngine.Object;

namespace Mimenia.SDK.Entities
{
    /// <summary>
    /// An object of a player's town made from its EntityData: on the map with its view, or kept in
    /// the player's storage.
    /// </summary>
    public class EntityBase : ScriptableObject
    {
        public static event Action<EntityBase> OnEntityCreate;
        /// <summary>
        /// An entity left the map: (entity, the player's entities are being cleared for a load).
        /// </summary>
        public static event Action<EntityBase, bool> OnEntityDestroy;

        EntityData data;
        PlayerEntities entities;
        ushort id;
        Vector3 position;
        EntityView view;
        ComponentMapObjectData mapObject;

        /// <summary>
        /// A new entity of the data's class, placed at the position for the player's entities (the
        /// current player's by default).
        /// </summary>
        public static EntityBase Create(EntityData data, Vector3 position, PlayerEntities player = null)
        {
            EntityBase entity = New(data, position, player ?? Player.Current.Entities);
            entity.Place();
            return entity;
        }

        /// <summary>
        /// A new entity of the data's class, not yet placed.
        /// </summary>
        internal static EntityBase New(EntityData _data, Vector3 _position, PlayerEntities _entities)
        {
            EntityBase entity = (EntityBase)CreateInstance(_data.EntityType != null ? (Type)_data.EntityType : typeof(EntityBase));
            entity.name = _data.name;
            entity.data = _data;
            entity.position = _position;
            entity.entities = _entities;
            entity.mapObject = new ComponentMapObjectData(entity);
            return entity;
        }

        /// <summary>
        /// Puts it on the map (with a new id the first time, but for a walking citizen, which is
        /// not kept): Init, then OnEntityCreate.
        /// </summary>
        internal void Place()
        {
            if (id == 0 && !(this is EntityCitizen))
                id = entities.NewID();
            entities.Placed.Add(this);
            Init();
            OnEntityCreate.Execute(this);
        }

        public Player Player { get { return entities.Player; } }
        public EntityData EntityData { get { return data; } }
        public ushort ID { get { return id; } }
        public EntityView ViewObject { get { return view; } }
        public GameObject ViewGameObject { get { return view != null ? view.gameObject : null; } }
        public Vector3 ViewObjectPosition { get { return view != null ? view.transform.position : position; } }
        public Transform ViewObjectTransform { get { return view != null ? view.transform : null; } }

        /// <summary>
        /// Sets it up on the map: makes its view.
        /// </summary>
        protected virtual void Init()
        {
            ViewObjectCreate();
        }

        /// <summary>
        /// Takes it off the map (and out of the storage) and raises OnEntityDestroy.
        /// </summary>
        public virtual void Destroy(bool _isClearing = false, bool _removeViewObject = true)
        {
            entities.Placed.Remove(this);
            entities.Stored.Remove(this);
            if (_removeViewObject)
                ViewObjectDestroy();
            OnEntityDestroy.Execute(this, _isClearing);
        }

        /// <summary>
        /// Its view: a copy of the data's prefab at its position (named after its data and id),
        /// each IEntityView on it set up for it.
        /// </summary>
        protected void ViewObjectCreate()
        {
            if (view != null || data.prefab == null)
                return;
            GameObject obj = Instantiate(data.prefab);
            obj.name = data.name + id;
            obj.transform.position = position;
            view = obj.GetComponent<EntityView>();
            view.Entity = this;
            foreach (IEntityView part in obj.GetComponentsInChildren<IEntityView>(true))
                part.Init(this, data);
            obj.SetActive(true);
        }

        protected void ViewObjectDestroy()
        {
            if (view != null)
                Object.Destroy(view.gameObject);
            view = null;
        }

        /// <summary>
        /// Its data component T (its map object data), default if it has none.
        /// </summary>
        public T GetData<T>()
        {
            object component = mapObject;
            return component is T ? (T)component : default(T);
        }

        public T GetSettings<T>()
        {
            return data.GetSettings<T>();
        }

        /// <summary>
        /// The player tapped its view: the window its data names opens for it, unless it is open
        /// already.
        /// </summary>
        public virtual void OnTap()
        {
            WindowBase window = GUIManager.Instance.GetComponentsInChildren<WindowBase>(true).FirstOrDefault(w => w.GetType().Name == data.Window);
            if (window != null && !window.IsOpened)
                window.Open(this);
        }

        /// <summary>
        /// What its save keeps: its id, data and position.
        /// </summary>
        public virtual JsonObject Serialize()
        {
            JsonObject save = new JsonObject();
            save["id"] = (int)id;
            save["data"] = data.id;
            save["x"] = position.x;
            save["y"] = position.y;
            save["z"] = position.z;
            return save;
        }

        /// <summary>
        /// Takes back what Serialize kept (before it is placed).
        /// </summary>
        public virtual void Deserialize(JsonObject _data)
        {
            id = _data.Get<ushort>("id");
        }
    }
}
