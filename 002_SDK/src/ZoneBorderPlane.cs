using UnityEngine;

/// <summary>
/// A part of a zone border that fills its rectangle.
/// </summary>
public abstract class ZoneBorderPlane : MonoBehaviour
{
    public abstract void SetSize(Vector3 _min, Vector3 _max);
}
