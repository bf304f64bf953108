using System;

namespace UnityEngine
{
    public sealed class SerializeField : System.Attribute
    {
    }
}
