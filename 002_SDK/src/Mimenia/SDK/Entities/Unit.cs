/*
 * Moves the object toward a target a little each frame until it arrives, then clears the moving
 * flag and runs the callback once.
 */
using System;
using UnityEngine;

namespace Mimenia.SDK.Entities
{
    /// <summary>
    /// Walks its object to a point at its speed, then calls back.
    /// </summary>
    public class Unit : MonoBehaviour
    {
        public float Speed = 2f;

        Vector3 target;
        Action<Unit> onStop;
        bool moving;

        public bool IsMoving { get { return moving; } }
        public UnitAppearance appearance { get { return GetComponent<UnitAppearance>(); } }

        public void MoveTo(Vector3 _target, Action<Unit> _onStop)
        {
            target = _target;
            onStop = _onStop;
            moving = true;
        }

        public void Stop()
        {
            moving = false;
        }

        void Update()
        {
            if (!moving)
                return;
            Vector3 way = target - transform.position;
            float step = Speed * Time.deltaTime;
            // Example: 5 units away at speed 2 with 0.1 s frames, it moves 0.2 per frame; once
            // within one step it snaps to the target instead of overshooting.
            if (way.magnitude > step)
            {
                transform.position += way * (step / way.magnitude);
                return;
            }
            transform.position = target;
            // Cleared before the callback, so a MoveTo made inside the callback keeps its new move
            // running.
            moving = false;
            onStop.Execute(this);
        }
    }
}
