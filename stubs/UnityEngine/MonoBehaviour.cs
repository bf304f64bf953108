// Stands in for UnityEngine.MonoBehaviour: a script component with Unity's messages (found by name) and coroutines.
using System;
using System.Collections;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Awake once, when its object is first active; OnEnable/OnDisable as it starts and stops running (enabled on an active
    /// object); Start before its first Update; Update and LateUpdate each frame; OnDestroy if it had Awake.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        bool awoken;
        internal bool started, running;

        public Coroutine StartCoroutine(IEnumerator routine) { return Coroutine.Start(this, routine, null); }
        public Coroutine StartCoroutine(string methodName) { return Coroutine.Start(this, (IEnumerator)Host.Find(GetType(), methodName, false).Invoke(this, null), methodName); }
        public void StopCoroutine(IEnumerator routine) { Stop(c => c.routine == routine); }
        public void StopCoroutine(Coroutine routine) { Stop(c => c == routine); }
        public void StopCoroutine(string methodName) { Stop(c => c.method == methodName); }
        public void StopAllCoroutines() { Stop(c => true); }

        void Stop(Func<Coroutine, bool> _which)
        {
            foreach (Coroutine c in Host.coroutines.Where(c => c.owner == this && _which(c)).ToArray())
                c.Stop();
        }

        public static void print(object message) { Debug.Log(message); }

        internal void Wake()
        {
            if (destroyed || !go.activeInHierarchy)
                return;
            if (!awoken)
            {
                awoken = true;
                Host.Send(this, "Awake", null);
            }
            Refresh();
        }

        internal void Refresh()
        {
            bool run = awoken && enabled && !destroyed && go.activeInHierarchy;
            if (run == running)
                return;
            running = run;
            Host.Send(this, run ? "OnEnable" : "OnDisable", null);
        }

        internal override void DestroyNow()
        {
            if (destroyed)
                return;
            StopAllCoroutines();
            if (running)
            {
                running = false;
                Host.Send(this, "OnDisable", null);
            }
            if (awoken)
                Host.Send(this, "OnDestroy", null);
            base.DestroyNow();
            Host.behaviours.Remove(this);
        }
    }
}
