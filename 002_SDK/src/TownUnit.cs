using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A unit of the town's traffic: it goes through its way's points at its speed and leaves the town
/// after the last.
/// </summary>
public abstract class TownUnit : MonoBehaviour
{
    public float Speed = 4f;
    public List<Vector3> Way = new List<Vector3>();

    protected abstract float GetHalfSize();

    /// <summary>
    /// It takes room at the point (within its half size).
    /// </summary>
    public bool Blocks(Vector3 _point)
    {
        return Vector3.Distance(transform.position, _point) < GetHalfSize();
    }

    void Update()
    {
        if (Way.Count == 0)
        {
            Destroy(gameObject);
            return;
        }
        Vector3 way = Way[0] - transform.position;
        float step = Speed * Time.deltaTime;
        if (way.magnitude > step)
        {
            transform.position += way * (step / way.magnitude);
            return;
        }
        transform.position = Way[0];
        Way.RemoveAt(0);
    }
}
