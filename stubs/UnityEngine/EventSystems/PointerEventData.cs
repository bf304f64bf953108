using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
    public class PointerEventData : BaseEventData
    {
    }
}
