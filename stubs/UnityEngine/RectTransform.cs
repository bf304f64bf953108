// Stands in for UnityEngine.RectTransform: the Transform of a UI object.
namespace UnityEngine
{
    /// <summary>Anchors and pivot are taken as centred, so anchoredPosition is the local x and y.</summary>
    public sealed class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }
}
