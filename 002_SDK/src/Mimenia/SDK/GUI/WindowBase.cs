using UnityEngine;
using Mimenia.SDK.Entities;

namespace Mimenia.SDK.GUI
{
    public abstract class WindowBase : MonoBehaviour
    {
        public bool IsOpened { get { throw null; } }
        protected bool isLoading;
        protected float AnimationTime;
        protected virtual void Awake() { throw null; }
        public virtual void OnOpen() { throw null; }
        public virtual void OnClose() { throw null; }
        protected virtual bool TryOpen() { throw null; }
        protected virtual bool TryClose() { throw null; }
        public void Open() { throw null; }
        public virtual bool Open(EntityBase _entity) { throw null; }
        public void Close() { throw null; }
    }
}
