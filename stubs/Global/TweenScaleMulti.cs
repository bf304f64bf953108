using UnityEngine;

public class TweenScaleMulti : UITweener
{
    public static TweenScaleMulti Begin(GameObject go, float duration, params Vector3[] scales) { throw null; }
}
