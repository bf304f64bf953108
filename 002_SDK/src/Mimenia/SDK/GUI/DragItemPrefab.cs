using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Mimenia.SDK.GUI
{
    /// <summary>
    /// An item the player drags (a recipe): its icon and have/need count; pressing and releasing it raise the drag events.
    /// </summary>
    public class DragItemPrefab : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        [SerializeField] Image image;
        [SerializeField] Text countText;

        int itemId;

        public void Init(int itemId, int haveCount, int needCount)
        {
            this.itemId = itemId;
            image.sprite = DataManager.items[itemId].icon;
            countText.text = string.Format("{0}/{1}", haveCount, needCount);
            countText.color = haveCount >= needCount ? ItemPrefab.GoodColor : ItemPrefab.BadColor;
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            UIEventManager.onReciepeDragStart.Execute(itemId);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            UIEventManager.onReciepeDragEnd.Execute();
        }
    }
}
