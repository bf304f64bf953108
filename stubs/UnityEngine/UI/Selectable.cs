using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        public virtual void OnPointerUp(PointerEventData eventData) { throw null; }
    }
}
