using System;
using UnityEngine;

public abstract class ZoneBorderPlane : MonoBehaviour
{
    public virtual void SetSize(Vector3 _min, Vector3 _max) { throw new NotImplementedException(); }
}
