/*
 * Material kinds that Materials.Get creates once and caches.
 */
using UnityEngine;

/// <summary>
/// Each name is looked up with Shader.Find.
/// </summary>
public enum MaterialType { Sprite }
