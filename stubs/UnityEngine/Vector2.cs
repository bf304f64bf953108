using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

namespace UnityEngine
{
    public struct Vector2
    {
        public Vector2(float x, float y) { }
        public float magnitude { get { throw null; } }
        public static float Distance(Vector2 a, Vector2 b) { throw null; }
        public static implicit operator Vector2(Vector3 v) { throw null; }
    }
}
