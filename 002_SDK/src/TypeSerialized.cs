using System;
using UnityEngine;

/// <summary>
/// Serializable reference to a System.Type, kept as its assembly-qualified name.
/// </summary>
[Serializable]
public class TypeSerialized
{
    [SerializeField] private string typeName;

    public static implicit operator Type(TypeSerialized _type)
    {
        return Type.GetType(_type.typeName);
    }
}
