using UnityEngine;

using System;

[System.AttributeUsage(System.AttributeTargets.Field, AllowMultiple = true)] public class ExpressionArgumentAttribute : PropertyAttribute
{
    public ExpressionArgumentAttribute(string name, float defaultValue, string description) { }
}
