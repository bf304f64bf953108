using System;
using UnityEngine;

public class SoaringText : MonoBehaviour
{
    public static SoaringText instance;
    public void Init(string text) { throw new NotImplementedException(); }
    public void Init(int requiredLevel, float f = 0) { throw new NotImplementedException(); }
}
