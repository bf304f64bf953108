using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine.UI
{
    public class Button : Selectable
    {
        public Button.ButtonClickedEvent onClick { get { throw null; } set { } }
        public class ButtonClickedEvent : UnityEngine.Events.UnityEvent { }
    }
}
