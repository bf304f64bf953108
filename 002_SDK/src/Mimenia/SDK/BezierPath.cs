using System;
using UnityEngine;

namespace Mimenia.SDK
{
    /// <summary>
    /// A vehicle's route: its nodes in order (the curve through them is the tween's).
    /// </summary>
    public class BezierPath : MonoBehaviour
    {
        public Transform[] nodes;

        /// <summary>
        /// Where node <paramref name="index"/> is.
        /// </summary>
        public Vector3 this[int index] { get { return nodes[index].position; } }

        public int count { get { return nodes.Length; } }

        /// <summary>
        /// The nodes from the last to the first.
        /// </summary>
        public Transform[] reverseNodes
        {
            get
            {
                Transform[] reverse = (Transform[])nodes.Clone();
                Array.Reverse(reverse);
                return reverse;
            }
        }
    }
}
