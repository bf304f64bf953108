using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A list of GUI items: copies of its template, made under the list as they are first asked for and
/// kept for reuse.
/// </summary>
public class GUIList : MonoBehaviour
{
    /// <summary>
    /// The item the elements are copied from (hidden itself).
    /// </summary>
    [SerializeField] private GUIItem template;

    readonly List<GUIItem> elements = new List<GUIItem>();
    int used;

    /// <summary>
    /// Elements in use since the last Clear.
    /// </summary>
    public int count { get { return used; } }

    public GUIItem this[int i] { get { return elements[i]; } }

    /// <summary>
    /// Hides the elements from that index on; the next fill starts there.
    /// </summary>
    public void Clear(int from = 0)
    {
        for (int i = from; i < elements.Count; i++)
            elements[i].gameObject.SetActive(false);
        used = Math.Min(used, from);
    }

    /// <summary>
    /// The element at the index, shown; copied from the template when there are not so many yet.
    /// Nothing is animated here, so showing it at once (_instant) is the same as showing it with
    /// the list.
    /// </summary>
    public GUIItem getElement(int index, bool _instant = false)
    {
        while (elements.Count <= index)
        {
            GUIItem element = Instantiate(template);
            element.transform.SetParent(transform, false);
            element.index = elements.Count;
            elements.Add(element);
        }
        elements[index].gameObject.SetActive(true);
        used = Math.Max(used, index + 1);
        return elements[index];
    }
}
