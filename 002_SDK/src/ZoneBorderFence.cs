using Mimenia.SDK;
using UnityEngine;

/// <summary>
/// Забор
/// </summary>
public class ZoneBorderFence : ZoneBorderElement
{
    public Sprite FenceFront;
    public Sprite FenceBack;
    public float Gap = 1.5f;

    /// <summary>
    /// Инициализация забора
    /// </summary>
    /// <param name="_side">Сторона где будет расположен элемент</param>
    /// <returns>Ширина занимаемая элементом</returns>
    public override float Init(Side _side)
    {
        // Sides up to Backward use the back sprite.
        Renderer.sprite = _side <= Side.Backward ? FenceBack : FenceFront;
        Renderer.sortingOrder = -1;
        // Even sides turn 180 degrees and shift along X; odd sides turn 90 degrees and shift along
        // Z, half a gap in each case.
        Trans.localRotation = (byte)_side % 2 == 0 ? Quaternion.Euler(0f, 180f, 0f) : Quaternion.Euler(0f, 90f, 0f);
        Trans.localPosition = (byte)_side % 2 == 0 ? new Vector3(Gap * 0.5f, 0f, 0f) : new Vector3(0f, 0f, Gap * 0.5f);
        // The returned width is always Gap.
        return Gap;
    }
}
