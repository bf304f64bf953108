using System;
using UnityEngine;

namespace Mimenia.SDK.Road
{
    public class RoadPoint
    {
        public Vector3 PointToWorld3D { get { throw new NotImplementedException(); } }
    }
}
