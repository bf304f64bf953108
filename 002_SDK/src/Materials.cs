using System;
using UnityEngine;

public static class Materials
{
    public static Material Get(MaterialType type) { throw new NotImplementedException(); }
}
