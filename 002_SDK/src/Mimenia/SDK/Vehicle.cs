using System;
using UnityEngine;

namespace Mimenia.SDK
{
    public abstract class Vehicle : MonoBehaviour
    {
        public virtual bool unlocked { get { throw new NotImplementedException(); } }
        public bool available { get { throw new NotImplementedException(); } protected set { } }
        protected float speed;
        protected BezierPath path;
        public event EventHandler onReturn;
        protected EventHandler onReturnOnce;
        public long ReturnTime { get { throw new NotImplementedException(); } protected set { } }
        protected bool IsGoingBack { get { throw new NotImplementedException(); } set { } }
        protected bool IsPathReversed { get { throw new NotImplementedException(); } set { } }
        protected new Collider collider;
        protected virtual void Awake() { throw new NotImplementedException(); }
        protected virtual void Start() { throw new NotImplementedException(); }
        protected virtual void Set(Transform[] currentPath) { throw new NotImplementedException(); }
        protected virtual void PathBegin() { throw new NotImplementedException(); }
        protected virtual void PathDone() { throw new NotImplementedException(); }
        protected void OnReturn() { throw new NotImplementedException(); }
        protected void ToggleWiggle(bool on) { throw new NotImplementedException(); }
        public void Send(EventHandler onReturn = null) { throw new NotImplementedException(); }
        protected void Summon(EventHandler onReturn, float x) { throw new NotImplementedException(); }
        public void ResetStatus() { throw new NotImplementedException(); }
    }
}
