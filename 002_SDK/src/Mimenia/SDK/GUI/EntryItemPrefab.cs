using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Mimenia.SDK.GUI
{
    /// <summary>
    /// A list element for an item or entity type: its icon and a text; a tap on it runs its action,
    /// its place button (shown when there is one) another.
    /// </summary>
    public class EntryItemPrefab : ItemPrefab, IPointerClickHandler
    {
        [SerializeField] private Button placeButton;

        Action onTap;

        /// <summary>
        /// Shows the entry (the element is named after it).
        /// </summary>
        public void Init(DatabaseEntry _entry, string _text, Action _onTap, Action _onPlace = null)
        {
            name = _entry.name;
            image.sprite = _entry.icon;
            countText.text = _text;
            onTap = _onTap;
            placeButton.gameObject.SetActive(_onPlace != null);
            placeButton.onClick.RemoveAllListeners();
            if (_onPlace != null)
                placeButton.onClick.AddListener(() => _onPlace());
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            onTap.Execute();
        }
    }
}
