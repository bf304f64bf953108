using UnityEngine;

namespace Mimenia.SDK.Road
{
    /// <summary>
    /// A node of a road or path: a point object of the scene.
    /// </summary>
    public class RoadPoint
    {
        readonly Transform point;

        public RoadPoint(Transform _point)
        {
            point = _point;
        }

        public Transform Transform { get { return point; } }

        public Vector3 PointToWorld3D { get { return point.position; } }
    }
}
