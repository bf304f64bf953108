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

namespace UnityEngine
{
    public class WWW
    {
        public WWW(string url, WWWForm form) { }
        public bool isDone { get { throw null; } }
        public string error { get { throw null; } }
        public string text { get { throw null; } }
    }
}
