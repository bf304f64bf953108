using UnityEngine;

namespace Mimenia.SDK
{
    public abstract class Vehicle : MonoBehaviour
    {
        public virtual bool unlocked { get { throw null; } }
        public bool available { get { throw null; } protected set { } }
        protected float speed;
        protected BezierPath path;
        public event EventHandler onReturn;
        protected EventHandler onReturnOnce;
        public long ReturnTime { get { throw null; } protected set { } }
        protected bool IsGoingBack { get { throw null; } set { } }
        protected bool IsPathReversed { get { throw null; } set { } }
        protected new Collider collider;
        protected virtual void Awake() { throw null; }
        protected virtual void Start() { throw null; }
        protected virtual void Set(Transform[] currentPath) { throw null; }
        protected virtual void PathBegin() { throw null; }
        protected virtual void PathDone() { throw null; }
        protected void OnReturn() { throw null; }
        protected void ToggleWiggle(bool on) { throw null; }
        public void Send(EventHandler onReturn = null) { throw null; }
        protected void Summon(EventHandler onReturn, float x) { throw null; }
        public void ResetStatus() { throw null; }
    }
}
