using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mimenia.SDK.Road
{
    public class Path : MonoBehaviour
    {
        public static Path Instance { get { throw new NotImplementedException(); } }
        public Dictionary<int, RoadPoint> Points { get { throw new NotImplementedException(); } }
        public void Delete(List<RoadPoint> points, bool flag) { throw new NotImplementedException(); }
        public void CancelChanges() { throw new NotImplementedException(); }
    }
}
