using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using Mimenia.SDK.Tools;

namespace Mimenia.SDK
{
    /// <summary>
    /// A vehicle that travels its path and comes home: home is the path's first node; it is sent
    /// out along the path and summoned back along it in reverse. Train and Steamship keep their own
    /// routes and home.
    /// </summary>
    public abstract class Vehicle : MonoBehaviour
    {
        /// <summary>
        /// The vehicle can be used.
        /// </summary>
        public virtual bool unlocked { get { return true; } }

        /// <summary>
        /// Home, and can be sent.
        /// </summary>
        public bool available { get; protected set; }

        /// <summary>
        /// Path length a second.
        /// </summary>
        [SerializeField] protected float speed = 1f;
        [SerializeField] protected BezierPath path;
        [SerializeField] private Animator wiggle;

        public event EventHandler onReturn;

        /// <summary>
        /// The handler of one trip, taken off onReturn once it has run.
        /// </summary>
        protected EventHandler onReturnOnce;

        /// <summary>
        /// While the vehicle is out: the game-clock time it will be home; -1 when it is not on its
        /// way.
        /// </summary>
        public long ReturnTime { get; protected set; }
        protected bool IsGoingBack { get; set; }
        protected bool IsPathReversed { get; set; }
        protected new Collider collider;

        protected virtual void Awake()
        {
            collider = GetComponent<Collider>();
            ReturnTime = -1;
        }

        /// <summary>
        /// At home, ready to be sent; a trip under way (one that a save kept) goes on.
        /// </summary>
        protected virtual void Start()
        {
            if (ReturnTime > 0)
                return;
            iTween.Stop(gameObject);
            transform.position = path[0];
            IsGoingBack = false;
            ReturnTime = -1;
            available = true;
            ToggleWiggle(true);
        }

        /// <summary>
        /// Moves through the nodes at the vehicle's speed: PathBegin now, PathDone at the last
        /// node.
        /// </summary>
        protected virtual void Set(Transform[] currentPath)
        {
            iTween.Stop(gameObject);
            PathBegin();
            iTween.MoveTo(gameObject, iTween.Hash("path", currentPath, "time", Length(currentPath) / speed, "oncomplete", "PathDone"));
        }

        /// <summary>
        /// Setting off: no longer available, its collider off, not wiggling.
        /// </summary>
        protected virtual void PathBegin()
        {
            available = false;
            collider.enabled = false;
            ToggleWiggle(false);
        }

        /// <summary>
        /// Home at the path's first node: available again and its trip's handlers run; at the far
        /// end it is summoned back at once.
        /// </summary>
        protected virtual void PathDone()
        {
            if (IsGoingBack || transform.position == path[0])
            {
                IsGoingBack = false;
                ReturnTime = -1;
                available = true;
                collider.enabled = true;
                OnReturn();
            }
            else
                Summon(null, 0);
        }

        /// <summary>
        /// Raises onReturn; the trip's own handler then leaves it.
        /// </summary>
        protected void OnReturn()
        {
            EventHandler once = onReturnOnce;
            onReturnOnce = null;
            if (onReturn != null)
                onReturn();
            onReturn -= once;
        }

        protected void ToggleWiggle(bool on)
        {
            wiggle.enabled = on;
        }

        /// <summary>
        /// Out along the path and back; onReturn runs once it is home.
        /// </summary>
        public void Send(EventHandler onReturn = null)
        {
            AddReturn(onReturn);
            IsGoingBack = false;
            ReturnTime = Clocks.time + (long)Math.Ceiling(2 * Length(path.nodes) / speed);
            Set(path.nodes);
        }

        /// <summary>
        /// Back home after <paramref name="delay"/> seconds, along the reversed path from the node
        /// nearest to it.
        /// </summary>
        protected void Summon(EventHandler onReturn, float delay)
        {
            AddReturn(onReturn);
            StopAllCoroutines();
            StartCoroutine(Return(delay));
        }

        IEnumerator Return(float _delay)
        {
            yield return new WaitForSeconds(_delay);
            Transform[] back = path.reverseNodes;
            int nearest = 0;
            for (int i = 1; i < back.Length; i++)
            {
                if (Vector3.Distance(back[i].position, transform.position) < Vector3.Distance(back[nearest].position, transform.position))
                    nearest = i;
            }
            IsGoingBack = true;
            Set(back.Skip(nearest).ToArray());
        }

        /// <summary>
        /// Away on a trip that a save kept: back home at that game-clock time, along the reversed
        /// path from its far end.
        /// </summary>
        public void Away(long _returnTime)
        {
            ResetStatus();
            PathBegin();
            ReturnTime = _returnTime;
            transform.position = path.reverseNodes[0].position;
            Summon(null, Math.Max(0, _returnTime - Clocks.time - Length(path.nodes) / speed));
        }

        /// <summary>
        /// Stops where it is, counted as away (before it is summoned home).
        /// </summary>
        public void ResetStatus()
        {
            iTween.Stop(gameObject);
            available = false;
        }

        void AddReturn(EventHandler _onReturn)
        {
            if (_onReturn == null)
                return;
            onReturnOnce = _onReturn;
            onReturn += _onReturn;
        }

        static float Length(Transform[] _nodes)
        {
            float length = 0;
            for (int i = 1; i < _nodes.Length; i++)
                length += Vector3.Distance(_nodes[i - 1].position, _nodes[i].position);
            return length;
        }
    }
}
