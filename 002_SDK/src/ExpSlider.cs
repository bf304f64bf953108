using System;
using UnityEngine;

public class ExpSlider : MonoBehaviour
{
    public float value { get { throw new NotImplementedException(); } set { } }
}
