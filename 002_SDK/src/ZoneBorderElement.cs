using System;
using UnityEngine;
using Mimenia.SDK;

public abstract class ZoneBorderElement : MonoBehaviour
{
    protected SpriteRenderer Renderer;
    protected Transform Trans;
    public virtual float Init(Side _side) { throw new NotImplementedException(); }
}
