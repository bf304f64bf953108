using System;
using UnityEngine;

public class GameCamera : MonoBehaviour
{
    public static GameCamera instance;
    public new Camera camera;
    public static event Action<Transform> OnClick;
    public static GameCamera.Restrictions GetRestrictions() { throw new NotImplementedException(); }
    public static void SetCameraShake(int amount, bool enable, float value) { throw new NotImplementedException(); }
    public void ShowObject(Transform target) { throw new NotImplementedException(); }
    public void Follow(Transform target) { throw new NotImplementedException(); }
    public void Zoom(GameCamera.ZoomLevel level, bool instant) { throw new NotImplementedException(); }
    [System.Flags] public enum Restrictions { None = 0, Move = 1 }
    public enum ZoomLevel { Normal }
}
