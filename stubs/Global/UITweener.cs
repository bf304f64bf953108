using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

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
