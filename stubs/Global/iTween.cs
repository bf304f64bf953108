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

public class iTween : MonoBehaviour
{
    public static Hashtable Hash(params object[] args) { throw null; }
    public static void MoveTo(GameObject target, Hashtable args) { throw null; }
    public static void Stop(GameObject target) { throw null; }
    public enum EaseType { linear }
}
