using UnityEngine;

using System;

public class IdAttribute : PropertyAttribute
{
    public IdAttribute(Type databaseType) { }
}
