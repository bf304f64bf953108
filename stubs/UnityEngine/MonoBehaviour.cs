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
    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { throw null; }
        public Coroutine StartCoroutine(string methodName) { throw null; }
        public void StopCoroutine(IEnumerator routine) { throw null; }
        public void StopCoroutine(Coroutine routine) { throw null; }
        public void StopCoroutine(string methodName) { throw null; }
        public void StopAllCoroutines() { throw null; }
        public static void print(object message) { throw null; }
    }
}
