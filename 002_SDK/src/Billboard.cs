using System;
using UnityEngine;

public class Billboard : MonoBehaviour
{
    public static void ApplyBillboardRotation(Transform target, Camera camera) { throw new NotImplementedException(); }
}
