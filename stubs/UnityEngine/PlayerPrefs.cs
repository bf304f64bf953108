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
    public sealed class PlayerPrefs
    {
        public static void SetString(string key, string value) { throw null; }
        public static string GetString(string key) { throw null; }
        public static bool HasKey(string key) { throw null; }
        public static void DeleteKey(string key) { throw null; }
        public static void Save() { throw null; }
    }
}
