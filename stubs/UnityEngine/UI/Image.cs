using UnityEngine.UI;

namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        public Sprite sprite { get { throw null; } set { } }
    }
}
