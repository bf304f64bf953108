using UnityEngine;
using Mimenia.SDK;

/// <summary>
/// One repeated piece of a zone border: its sprite (a child) is placed by Init.
/// </summary>
public abstract class ZoneBorderElement : MonoBehaviour
{
    protected SpriteRenderer Renderer;
    protected Transform Trans;

    void Awake()
    {
        Renderer = GetComponentInChildren<SpriteRenderer>();
        Trans = Renderer.transform;
    }

    /// <summary>
    /// Places the piece for the side; the width it takes.
    /// </summary>
    public abstract float Init(Side _side);
}
