using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's shared materials, one of each kind.
/// </summary>
public static class Materials
{
    static readonly Dictionary<MaterialType, Material> materials = new Dictionary<MaterialType, Material>();

    public static Material Get(MaterialType type)
    {
        if (!materials.ContainsKey(type))
            materials[type] = new Material(Shader.Find(type.ToString()));
        return materials[type];
    }
}
