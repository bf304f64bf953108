using System;
using UnityEngine;

namespace Mimenia.SDK
{
    public class BezierPath : MonoBehaviour
    {
        public Vector3 this[int index] { get { throw new NotImplementedException(); } }
        public int count { get { throw new NotImplementedException(); } }
        public Transform[] nodes;
        public Transform[] reverseNodes { get { throw new NotImplementedException(); } }
    }
}
