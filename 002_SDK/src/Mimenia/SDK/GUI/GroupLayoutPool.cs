using System.Collections.Generic;
using UnityEngine;

namespace Mimenia.SDK.GUI
{
    /// <summary>
    /// A layout group's elements: copies of its template, made under it as they are first asked for
    /// and kept for reuse.
    /// </summary>
    public class GroupLayoutPool : MonoBehaviour
    {
        [SerializeField] private GameObject template;

        readonly List<GameObject> elements = new List<GameObject>();

        /// <summary>
        /// The element at the index, shown. Nothing is laid out or animated here, so the two flags
        /// (show at once, re-layout) change nothing.
        /// </summary>
        public Component getElement(int index, bool _instant, bool _relayout)
        {
            while (elements.Count <= index)
            {
                GameObject element = Instantiate(template);
                element.transform.SetParent(transform, false);
                elements.Add(element);
            }
            elements[index].SetActive(true);
            return elements[index].transform;
        }
    }
}
