// Stands in for UnityEngine.GameObject: a named object holding components (its Transform first) that can be activated and deactivated.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            Attach(typeof(Transform));
            Host.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public int layer { get; set; }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy)
                Activation(!was);
        }

        /// <summary>
        /// Adds the component; its empty engine-typed references get child objects first (see Serializer.FillReferences),
        /// then a MonoBehaviour gets Awake and OnEnable if this object is active. UI components bring a RectTransform.
        /// </summary>
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            if (typeof(UIBehaviour).IsAssignableFrom(componentType) && !(transform is RectTransform))
                Attach(typeof(RectTransform));
            Component c = Attach(componentType);
            Serializer.FillReferences(c);
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null)
                b.Wake();
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c)); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        /// <summary>Like Unity, only searches active objects (this one and its children, depth first).</summary>
        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            Collect(found, includeInactive);
            return found.ToArray();
        }

        void Collect<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
                return;
            found.AddRange(components.OfType<T>());
            foreach (Transform child in transform.children)
                child.gameObject.Collect(found, includeInactive);
        }

        /// <summary>Creates a component on this object without any message; a Transform replaces the current one.</summary>
        internal Component Attach(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            if (c is Transform && components.Count > 0)
            {
                ((Transform)c).TakeOver(transform);
                components[0] = c;
            }
            else
                components.Add(c);
            if (c is MonoBehaviour)
                Host.behaviours.Add((MonoBehaviour)c);
            return c;
        }

        /// <summary>Sends Awake/OnEnable (on) or OnDisable and stops coroutines (off) through the part of the hierarchy that changed.</summary>
        internal void Activation(bool on)
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
            {
                if (on)
                    b.Wake();
                else
                {
                    b.StopAllCoroutines();
                    b.Refresh();
                }
            }
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject.active)
                    child.gameObject.Activation(on);
        }

        /// <summary>A copy of the hierarchy with components of the same types (fields not yet copied); map gets original → copy.</summary>
        internal static GameObject Clone(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.name);
            go.active = src.active;
            go.layer = src.layer;
            map[src] = go;
            foreach (Component c in src.components)
                map[c] = c.GetType() == typeof(Transform) ? go.transform : go.Attach(c.GetType());
            foreach (Transform child in src.transform.children)
                Clone(child.gameObject, map).transform.Link(go.transform);
            return go;
        }

        /// <summary>OnDisable, then OnDestroy (for components that had Awake), through the whole hierarchy; then gone.</summary>
        internal override void DestroyNow()
        {
            if (destroyed)
                return;
            if (activeInHierarchy)
            {
                active = false;
                Activation(false);
            }
            foreach (Component c in components.Skip(1).ToArray())
                c.DestroyNow();
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.DestroyNow();
            transform.Link(null);
            transform.destroyed = true;
            destroyed = true;
            Host.objects.Remove(this);
        }
    }
}
