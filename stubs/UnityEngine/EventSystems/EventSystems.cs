// Stands in for UnityEngine.EventSystems (UIBehaviour, event data and handler interfaces).
namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Concrete here, unlike Unity's abstract UIBehaviour.
    /// </summary>
    public class UIBehaviour : MonoBehaviour { }

    public class BaseEventData { }

    public class PointerEventData : BaseEventData { }

    public interface IEventSystemHandler { }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}
