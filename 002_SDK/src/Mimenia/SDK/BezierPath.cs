using UnityEngine;

namespace Mimenia.SDK
{
    public class BezierPath : MonoBehaviour
    {
        public Vector3 this[int index] { get { throw null; } }
        public int count { get { throw null; } }
        public Transform[] nodes;
        public Transform[] reverseNodes { get { throw null; } }
    }
}
