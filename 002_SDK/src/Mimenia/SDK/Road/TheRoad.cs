using System.Collections.Generic;
using UnityEngine;

namespace Mimenia.SDK.Road
{
    public class TheRoad : MonoBehaviour
    {
        public static TheRoad Instance { get { throw null; } }
        public Dictionary<int, RoadPoint> Points { get { throw null; } }
        public void Delete(List<RoadPoint> points) { throw null; }
    }
}
