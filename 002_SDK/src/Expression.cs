using System;

[System.Serializable] public class Expression
{
    public Expression(string formula) { }
}
