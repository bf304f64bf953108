using UnityEngine;

public class GUIList : MonoBehaviour
{
    public int count { get { throw null; } }
    public GUIItem this[int i] { get { throw null; } }
    public void Clear(int from = 0) { throw null; }
    public GUIItem getElement(int index, bool flag = false) { throw null; }
}
