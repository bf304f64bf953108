using System.Collections.Generic;
using UnityEngine;

namespace Mimenia.SDK.Road
{
    public class Path : MonoBehaviour
    {
        public static Path Instance { get { throw null; } }
        public Dictionary<int, RoadPoint> Points { get { throw null; } }
        public void Delete(List<RoadPoint> points, bool flag) { throw null; }
        public void CancelChanges() { throw null; }
    }
}
