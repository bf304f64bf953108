using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mimenia.SDK.Road
{
    public class TheRoad : MonoBehaviour
    {
        public static TheRoad Instance { get { throw new NotImplementedException(); } }
        public Dictionary<int, RoadPoint> Points { get { throw new NotImplementedException(); } }
        public void Delete(List<RoadPoint> points) { throw new NotImplementedException(); }
    }
}
