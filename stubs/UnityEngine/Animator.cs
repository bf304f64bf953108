// Stands in for UnityEngine.Animator: nothing is animated; the state last played is kept, and its clip's events are sent.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        /// <summary>The state last played or cross-faded to (not part of Unity).</summary>
        public string state { get; private set; }

        /// <summary>The events of the controller's clips, as its asset holds them (not part of Unity's API).</summary>
        public List<StateEvent> events = new List<StateEvent>();

        public void Play(string stateName) { Enter(stateName); }
        public void CrossFade(string stateName, float transitionDuration) { Enter(stateName); }

        /// <summary>The state's clip plays: its events call their functions on this object's scripts.</summary>
        void Enter(string _state)
        {
            state = _state;
            foreach (StateEvent e in events.ToArray())
                if (e.state == _state)
                    foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
                        Host.Send(script, e.function, null);
        }

        /// <summary>An event of the state's clip, calling that function.</summary>
        [Serializable]
        public class StateEvent
        {
            public string state;
            public string function;
        }
    }
}
