using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public static Hashtable Hash(params object[] args) { throw null; }
    public static void MoveTo(GameObject target, Hashtable args) { throw null; }
    public static void Stop(GameObject target) { throw null; }
    public enum EaseType { linear }
}
