// Stands in for Unity's coroutines (Coroutine, YieldInstruction, WaitForSeconds): enumerators stepped by the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    /// <summary>Waits that much game time (Time.time).</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// A running coroutine. Its first step runs inside StartCoroutine; then it is resumed after Update: next frame for
    /// null, once the time has passed for WaitForSeconds, when done for a WWW, and as soon as it ends for a Coroutine or a
    /// nested enumerator (which runs as a coroutine of its own).
    /// </summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string method;
        bool done;
        float wakeAt;
        int steppedFrame;
        WWW www;
        Coroutine waitingFor;
        readonly List<Coroutine> waiters = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour _owner, IEnumerator _routine, string _method)
        {
            if (!_owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + _owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine();
            c.owner = _owner;
            c.routine = _routine;
            c.method = _method;
            Host.coroutines.Add(c);
            c.Step();
            return c;
        }

        internal bool Due
        {
            get { return !done && waitingFor == null && steppedFrame != Time.frameCount && Time.time >= wakeAt && (www == null || www.isDone); }
        }

        internal void Step()
        {
            steppedFrame = Time.frameCount;
            bool more;
            try
            {
                more = routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                more = false;
            }
            if (done)
                return;
            if (!more)
            {
                Finish();
                return;
            }
            object y = routine.Current;
            WaitForSeconds w = y as WaitForSeconds;
            wakeAt = w != null ? Time.time + w.seconds : 0;
            www = y as WWW;
            if (y is IEnumerator)
                y = Start(owner, (IEnumerator)y, null);
            Coroutine c = y as Coroutine;
            if (c != null && !c.done)
            {
                waitingFor = c;
                c.waiters.Add(this);
            }
        }

        internal void Stop()
        {
            done = true;
            Host.coroutines.Remove(this);
        }

        void Finish()
        {
            Stop();
            foreach (Coroutine w in waiters)
            {
                w.waitingFor = null;
                if (!w.done)
                    w.Step();
            }
        }
    }
}
