using System;
using Object = UnityEngine.Object;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get { throw null; } }
        public Transform transform { get { throw null; } }
        public T GetComponent<T>() { throw null; }
        public Component GetComponent(Type type) { throw null; }
        public T GetComponentInChildren<T>() { throw null; }
    }
}
