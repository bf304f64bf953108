using UnityEngine;

/// <summary>
/// A progress bar: its fill is as long as the value (0..1).
/// </summary>
public class ExpSlider : MonoBehaviour
{
    [SerializeField] private Transform fill;

    public float value
    {
        get { return fill.localScale.x; }
        set { fill.localScale = new Vector3(Mathf.Clamp01(value), 1, 1); }
    }
}
