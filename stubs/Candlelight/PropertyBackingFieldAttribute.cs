// Stands in for Candlelight's Property Backing Field: an inspector-only attribute naming the field's property.
using UnityEngine;

namespace Candlelight
{
    public class PropertyBackingFieldAttribute : PropertyAttribute
    {
        public PropertyBackingFieldAttribute(string propertyName)
        {
        }
    }
}
