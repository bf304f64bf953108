using System;

[System.Serializable] public class TypeSerialized
{
    public static implicit operator Type(TypeSerialized t) { throw null; }
}
