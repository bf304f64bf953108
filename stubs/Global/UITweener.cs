using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public UITweener.Method method;
    public float delay;
    public float duration;
    public void PlayForward() { throw null; }
    public void PlayReverse() { throw null; }
    public void ResetToBeginning() { throw null; }
    public enum Method { Linear, BounceIn }
}
