using UnityEngine.UI;

namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        public virtual string text { get { throw null; } set { } }
    }
}
