using System;
using UnityEngine;

namespace Mimenia.SDK.Entities
{
    public class EntityBase : ScriptableObject
    {
        public static event Action<EntityBase> OnEntityCreate;
        public static event Action<EntityBase, bool> OnEntityDestroy;
        public static EntityBase Create(EntityData data, Vector3 position, PlayerEntities player = null) { throw new NotImplementedException(); }
        public Player Player { get { throw new NotImplementedException(); } }
        public EntityData EntityData { get { throw new NotImplementedException(); } }
        public ushort ID { get { throw new NotImplementedException(); } }
        public EntityView ViewObject { get { throw new NotImplementedException(); } }
        public GameObject ViewGameObject { get { throw new NotImplementedException(); } }
        public Vector3 ViewObjectPosition { get { throw new NotImplementedException(); } }
        public Transform ViewObjectTransform { get { throw new NotImplementedException(); } }
        protected virtual void Init() { throw new NotImplementedException(); }
        public virtual void Destroy(bool _isClearing = false, bool _removeViewObject = true) { throw new NotImplementedException(); }
        protected void ViewObjectCreate() { throw new NotImplementedException(); }
        protected void ViewObjectDestroy() { throw new NotImplementedException(); }
        public T GetData<T>() { throw new NotImplementedException(); }
        public T GetSettings<T>() { throw new NotImplementedException(); }
    }
}
