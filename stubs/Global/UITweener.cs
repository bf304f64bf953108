// Stands in for NGUI-style tweeners on uGUI: UITweener, TweenScale, TweenAlpha and the in-house TweenScaleMulti.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Moves a value from its start (factor 0) to its end (factor 1) over duration seconds after delay, playing forward
/// or in reverse, and disables itself at the end. Every method eases linearly here.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
    public enum Method { Linear, BounceIn }

    public UITweener.Method method;
    public float delay;
    public float duration = 1f;

    private float factor;
    private bool forward = true;
    private float wait;

    public void PlayForward()
    {
        forward = true;
        enabled = true;
    }

    public void PlayReverse()
    {
        forward = false;
        enabled = true;
    }

    /// <summary>Back to the start of the current direction; the next play waits delay first.</summary>
    public void ResetToBeginning()
    {
        factor = forward ? 0f : 1f;
        wait = delay;
        OnUpdate(factor);
    }

    void Update()
    {
        wait -= Time.deltaTime;
        if (wait > 0f)
            return;
        float step = duration > 0f ? -wait / duration : 1f;
        wait = 0f;
        factor = Mathf.Max(0f, Mathf.Min(1f, factor + (forward ? step : -step)));
        OnUpdate(factor);
        if (factor == (forward ? 1f : 0f))
            enabled = false;
    }

    /// <summary>Applies the tweened value at the factor (0..1).</summary>
    protected abstract void OnUpdate(float _factor);
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.zero;
    public Vector3 to = Vector3.one;

    protected override void OnUpdate(float _factor)
    {
        transform.localScale = Vector3.Lerp(from, to, _factor);
    }
}

/// <summary>Tweens the alpha of the Graphic on its object.</summary>
public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 0f;

    protected override void OnUpdate(float _factor)
    {
        var graphic = GetComponent<Graphic>();
        Color color = graphic.color;
        color.a = from + (to - from) * _factor;
        graphic.color = color;
    }
}

/// <summary>Scales through several scales, evenly spaced over the duration.</summary>
public class TweenScaleMulti : UITweener
{
    private Vector3[] scales;

    public static TweenScaleMulti Begin(GameObject go, float duration, params Vector3[] scales)
    {
        var tween = go.GetComponent<TweenScaleMulti>();
        if (tween == null)
            tween = go.AddComponent<TweenScaleMulti>();
        tween.scales = scales;
        tween.duration = duration;
        tween.PlayForward();
        tween.ResetToBeginning();
        return tween;
    }

    protected override void OnUpdate(float _factor)
    {
        float position = _factor * (scales.Length - 1);
        int i = Mathf.Min((int)position, scales.Length - 2);
        transform.localScale = Vector3.Lerp(scales[i], scales[i + 1], position - i);
    }
}
