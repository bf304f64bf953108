// Stands in for Unity's inspector and serialization attributes: plain markers (SerializeField is read by the stand-in's serializer).
namespace UnityEngine
{
    /// <summary>Makes a non-public field serialized.</summary>
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public sealed class SerializeField : System.Attribute { }

    public class PropertyAttribute : System.Attribute { }

    public sealed class TooltipAttribute : PropertyAttribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    public class HeaderAttribute : PropertyAttribute
    {
        public HeaderAttribute(string header) { }
    }

    public sealed class HideInInspector : System.Attribute { }

    public sealed class ExecuteInEditMode : System.Attribute { }
}

namespace UnityEngine.Serialization
{
    public class FormerlySerializedAsAttribute : System.Attribute
    {
        public FormerlySerializedAsAttribute(string oldName) { }
    }
}
