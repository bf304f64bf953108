using System;

[System.Serializable] public class Stat
{
}
