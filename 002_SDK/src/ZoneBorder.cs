using UnityEngine;
using Mimenia.SDK;

/// <summary>
/// An area's border: copies of its element laid along the four sides of the rectangle Min..Max
/// (local, on the ground), and its plane filling the rectangle.
/// </summary>
public class ZoneBorder : MonoBehaviour
{
    public Vector3 Min;
    public Vector3 Max;
    public ZoneBorderElement Element;
    public ZoneBorderPlane Plane;

    void Start()
    {
        for (byte s = 0; s < 4; s++)
        {
            // Even sides run along X (the back one at Max.z), odd ones along Z.
            bool alongX = s % 2 == 0;
            Vector3 start = alongX ? new Vector3(Min.x, 0, s == 0 ? Max.z : Min.z) : new Vector3(s == 1 ? Max.x : Min.x, 0, Min.z);
            Vector3 direction = alongX ? new Vector3(1, 0, 0) : new Vector3(0, 0, 1);
            float length = alongX ? Max.x - Min.x : Max.z - Min.z;
            for (float done = 0; done < length;)
            {
                ZoneBorderElement piece = Instantiate(Element);
                piece.transform.SetParent(transform, false);
                piece.transform.localPosition = start + direction * done;
                piece.gameObject.SetActive(true);
                done += piece.Init((Side)s);
            }
        }
        Plane.SetSize(Min, Max);
    }

    /// <summary>
    /// A random point of the area (in the world): on one of its sides when _onSide.
    /// </summary>
    public Vector3 GetRandomPoint(bool _onSide)
    {
        Vector3 point = new Vector3(Random.Range(Min.x, Max.x), 0, Random.Range(Min.z, Max.z));
        if (_onSide && Random.Range(0, 2) == 0)
            point.x = Random.Range(0, 2) == 0 ? Min.x : Max.x;
        else if (_onSide)
            point.z = Random.Range(0, 2) == 0 ? Min.z : Max.z;
        return transform.position + point;
    }
}
