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

namespace TapjoyUnity
{
    public class TJPlacement
    {
        public static TJPlacement CreatePlacement(string placementName) { throw null; }
        public void RequestContent() { throw null; }
        public bool IsContentReady() { throw null; }
        public void ShowContent() { throw null; }
    }
}
