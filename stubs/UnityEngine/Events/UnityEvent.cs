// Stands in for UnityEngine.Events (UnityAction, UnityEventBase, UnityEvent): listeners added at run time.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    /// <summary>Instantiate does not copy listeners added at run time, as in Unity.</summary>
    [Serializable]
    public abstract class UnityEventBase
    {
        internal readonly List<UnityAction> calls = new List<UnityAction>();

        public void RemoveAllListeners() { calls.Clear(); }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { calls.Add(call); }
        public void RemoveListener(UnityAction call) { calls.Remove(call); }

        public void Invoke()
        {
            foreach (UnityAction a in calls.ToArray())
                a();
        }
    }
}
