namespace UnityEngine
{
    public class PropertyAttribute : System.Attribute { }
    public class YieldInstruction { }
    public class Joint2D : Behaviour { }
}
namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
namespace UnityEngine.EventSystems
{
    public class BaseEventData { }
    public class UIBehaviour : MonoBehaviour { }
}
namespace UnityEngine.UI
{
    public abstract class MaskableGraphic : Graphic { }
}
namespace UnityEngine.Serialization
{
    public class FormerlySerializedAsAttribute : System.Attribute { public FormerlySerializedAsAttribute(string oldName) { } }
}
namespace UnityEngine.Purchasing
{
    public interface IStoreExtension { }
    public interface IPurchasingModule { }
    public interface IStoreConfiguration { }
}
namespace UnityEngine.Purchasing.Security
{
    public enum GooglePurchaseState { Purchased, Cancelled, Refunded }
}
namespace Facebook.Unity
{
    public class FB { }
}
public class AudioObject : UnityEngine.MonoBehaviour { }
