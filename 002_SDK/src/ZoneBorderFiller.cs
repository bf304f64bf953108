using UnityEngine;

/// <summary>
/// Заполнитель
/// </summary>
public class ZoneBorderFiller : ZoneBorderPlane
{
    public ZoneBorderElement Part;
    public float MoveInsideDistance = 1f;

    /// <summary>
    /// Метод установки размера
    /// </summary>
    /// <param name="_min">Минимальный размер</param>
    /// <param name="_max">Максимальный размер</param>
    public override void SetSize(Vector3 _min, Vector3 _max)
    {
    }
}
