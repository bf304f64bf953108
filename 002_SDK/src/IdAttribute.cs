using System;
using UnityEngine;

/// <summary>
/// The int field is an entry id of that Database (inspector picker).
/// </summary>
public class IdAttribute : PropertyAttribute
{
    public readonly Type databaseType;

    public IdAttribute(Type _databaseType)
    {
        databaseType = _databaseType;
    }
}
