using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        public virtual Color color { get { throw null; } set { } }
        public RectTransform rectTransform { get { throw null; } }
    }
}
