using UnityEngine;

/// <summary>
/// Keeps its object facing the camera.
/// </summary>
public class Billboard : MonoBehaviour
{
    void LateUpdate()
    {
        ApplyBillboardRotation(transform, Camera.main);
    }

    public static void ApplyBillboardRotation(Transform target, Camera camera)
    {
        target.rotation = camera.transform.rotation;
    }
}
