using UnityEngine;
using UnityEngine.UI;

namespace Mimenia.SDK.Items
{
    /// <summary>
    /// The drop by the storage: shows an item going into or (a negative count) out of it; the items
    /// are moved by the caller.
    /// </summary>
    public class DropContainer : MonoBehaviour
    {
        public static DropContainer Instance { get; private set; }

        [SerializeField] private Image icon;
        [SerializeField] private Text countText;

        void Awake()
        {
            Instance = this;
        }

        public void Use(int itemId, int count)
        {
            icon.sprite = new Item(itemId, count).Data.icon;
            countText.text = count.ToString();
        }
    }
}
