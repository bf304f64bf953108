using System;
using UnityEngine;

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
