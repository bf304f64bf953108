using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Mimenia.SDK;
using Mimenia.SDK.Items;
using Mimenia.SDK.Entities;
using Mimenia.SDK.Quests;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Plugins;
using Mimenia.SDK.IAP;
using Mimenia.SDK.Tools;
using Mimenia.SDK.Config;
using Mimenia.SDK.Networking;
using Mimenia.SDK.Road;
using Mimenia.SDK.SocialPlatforms;
using Mimenia.SDK.BannerRouter;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;
using EventHandler = Mimenia.SDK.EventHandler;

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
