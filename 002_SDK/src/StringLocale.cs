using System;

[System.Serializable] public class StringLocale
{
    public string Tag { get { throw null; } }
    public static implicit operator StringLocale(string tag) { throw null; }
}
