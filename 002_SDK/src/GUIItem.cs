using UnityEngine;

/// <summary>
/// An element of a GUIList.
/// </summary>
public class GUIItem : MonoBehaviour
{
    /// <summary>
    /// Its position in its list.
    /// </summary>
    public int index { get; internal set; }
}
