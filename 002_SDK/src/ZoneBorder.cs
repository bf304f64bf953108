using System;
using UnityEngine;

public class ZoneBorder : MonoBehaviour
{
    public Vector3 GetRandomPoint(bool flag) { throw new NotImplementedException(); }
}
