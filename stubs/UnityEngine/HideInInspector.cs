using System;

namespace UnityEngine
{
    public sealed class HideInInspector : System.Attribute
    {
    }
}
