using System;
using UnityEngine;

/// <summary>
/// The camera over the town: it looks at a point from its offset, moves to an object shown or
/// followed and shakes; a tap on the world is its click.
/// </summary>
public class GameCamera : MonoBehaviour
{
    public static GameCamera instance;
    public new Camera camera;
    public static event Action<Transform> OnClick;

    public Vector3 Offset = new Vector3(0, 20, -20);
    public Restrictions restrictions;

    Vector3 focus;
    Transform following;
    static float shakeEnd;
    static float shakePower;

    void Awake()
    {
        instance = this;
    }

    public static GameCamera.Restrictions GetRestrictions()
    {
        return instance.restrictions;
    }

    /// <summary>
    /// Shakes the view for _time milliseconds by _power (or stops it).
    /// </summary>
    public static void SetCameraShake(int _time, bool _enable, float _power)
    {
        shakeEnd = _enable ? Time.time + _time / 1000f : 0;
        shakePower = _power;
    }

    /// <summary>
    /// The player tapped the object: every listener gets it.
    /// </summary>
    public static void Click(Transform _target)
    {
        if (OnClick != null)
            OnClick(_target);
    }

    public void ShowObject(Transform target)
    {
        following = null;
        focus = target.position;
    }

    public void Follow(Transform target)
    {
        following = target;
    }

    /// <summary>
    /// The view has one zoom level only: nothing changes.
    /// </summary>
    public void Zoom(GameCamera.ZoomLevel level, bool instant)
    {
    }

    void LateUpdate()
    {
        if (following != null)
            focus = following.position;
        transform.position = focus + Offset + (Time.time < shakeEnd ? Vector3.one.RandomXYZ(-shakePower, shakePower) : Vector3.zero);
    }

    [System.Flags] public enum Restrictions { None = 0, Move = 1 }
    public enum ZoomLevel { Normal }
}
