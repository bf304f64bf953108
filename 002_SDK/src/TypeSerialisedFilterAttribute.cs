using System;
using UnityEngine;

/// <summary>
/// The inspector's TypeSerialized picker offers only that type and its subclasses.
/// </summary>
public class TypeSerialisedFilterAttribute : PropertyAttribute
{
    public readonly Type baseType;

    public TypeSerialisedFilterAttribute(Type _baseType)
    {
        baseType = _baseType;
    }
}
