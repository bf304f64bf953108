using System;
using UnityEngine;

public class GameCamera : MonoBehaviour
{
    public static GameCamera instance;
    public new Camera camera;
    public static event Action<Transform> OnClick;
    public static GameCamera.Restrictions GetRestrictions() { throw null; }
    public static void SetCameraShake(int amount, bool enable, float value) { throw null; }
    public void ShowObject(Transform target) { throw null; }
    public void Follow(Transform target) { throw null; }
    public void Zoom(GameCamera.ZoomLevel level, bool instant) { throw null; }
    [System.Flags] public enum Restrictions { None = 0, Move = 1 }
    public enum ZoomLevel { Normal }
}
