using System;

[Serializable]
public class Stat
{
}
