using System;
using UnityEngine;

public class GUIList : MonoBehaviour
{
    public int count { get { throw new NotImplementedException(); } }
    public GUIItem this[int i] { get { throw new NotImplementedException(); } }
    public void Clear(int from = 0) { throw new NotImplementedException(); }
    public GUIItem getElement(int index, bool flag = false) { throw new NotImplementedException(); }
}
