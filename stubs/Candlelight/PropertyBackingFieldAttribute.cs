using UnityEngine;

namespace Candlelight
{
    public class PropertyBackingFieldAttribute : PropertyAttribute
    {
        public PropertyBackingFieldAttribute(string propertyName) { }
    }
}
