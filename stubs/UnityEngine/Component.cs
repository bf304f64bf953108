// Stands in for UnityEngine.Component: something attached to a GameObject.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public Component GetComponent(Type type) { return go.GetComponent(type); }
        public T[] GetComponents<T>() { return go.GetComponents<T>(); }
        /// <summary>
        /// Searches only active objects; Unity also offers an includeInactive overload.
        /// </summary>
        public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }

        internal override void DestroyNow()
        {
            destroyed = true;
            go.components.Remove(this);
        }
    }
}
