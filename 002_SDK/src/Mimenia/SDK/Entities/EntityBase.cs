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
    public class EntityBase : ScriptableObject
    {
        public static event Action<EntityBase> OnEntityCreate;
        public static event Action<EntityBase, bool> OnEntityDestroy;
        public static EntityBase Create(EntityData data, Vector3 position, PlayerEntities player = null) { throw null; }
        public Player Player { get { throw null; } }
        public EntityData EntityData { get { throw null; } }
        public ushort ID { get { throw null; } }
        public EntityView ViewObject { get { throw null; } }
        public GameObject ViewGameObject { get { throw null; } }
        public Vector3 ViewObjectPosition { get { throw null; } }
        public Transform ViewObjectTransform { get { throw null; } }
        protected virtual void Init() { throw null; }
        public virtual void Destroy(bool _isClearing = false, bool _removeViewObject = true) { throw null; }
        protected void ViewObjectCreate() { throw null; }
        protected void ViewObjectDestroy() { throw null; }
        public T GetData<T>() { throw null; }
        public T GetSettings<T>() { throw null; }
    }
}
