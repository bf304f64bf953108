using System;
using UnityEngine;

public class GUIItem : MonoBehaviour
{
    public int index { get { throw new NotImplementedException(); } }
}
