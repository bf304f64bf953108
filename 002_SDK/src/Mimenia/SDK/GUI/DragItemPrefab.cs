using UnityEngine.EventSystems;

namespace Mimenia.SDK.GUI
{
    /// <summary>
    /// An item the player drags (a recipe): its icon and have/need count; pressing and releasing it
    /// raise the drag events.
    /// </summary>
    public class DragItemPrefab : ItemPrefab, IPointerDownHandler, IPointerUpHandler
    {
        int itemId;

        public void Init(int itemId, int haveCount, int needCount)
        {
            this.itemId = itemId;
            Init(itemId, string.Format("{0}/{1}", haveCount, needCount));
            countText.color = haveCount >= needCount ? GoodColor : BadColor;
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
