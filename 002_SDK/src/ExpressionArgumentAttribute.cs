using System;
using UnityEngine;

/// <summary>
/// Declares a variable of the field's Expression, with a test value and a description for the
/// inspector.
/// </summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
public class ExpressionArgumentAttribute : PropertyAttribute
{
    public readonly string name;
    public readonly float defaultValue;
    public readonly string description;

    public ExpressionArgumentAttribute(string _name, float _defaultValue, string _description)
    {
        name = _name;
        defaultValue = _defaultValue;
        description = _description;
    }
}
