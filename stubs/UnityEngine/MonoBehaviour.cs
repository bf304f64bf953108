using System.Collections;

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
