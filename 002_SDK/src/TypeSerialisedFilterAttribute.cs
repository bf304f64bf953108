using UnityEngine;

using System;

public class TypeSerialisedFilterAttribute : PropertyAttribute
{
    public TypeSerialisedFilterAttribute(Type baseType) { }
}
