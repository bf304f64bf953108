// Stands in for UnityEngine.Object: the base of the engine's objects, with Unity's "fake null" for destroyed ones.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Base of every engine object. A destroyed object compares equal to null and converts to false.</summary>
    public class Object
    {
        string m_Name;
        internal bool destroyed;

        /// <summary>A component's name is its GameObject's.</summary>
        public string name
        {
            get { Component c = this as Component; return c != null ? c.gameObject.name : m_Name; }
            set { Component c = this as Component; if (c != null) c.gameObject.name = value; else m_Name = value; }
        }

        /// <summary>
        /// A GameObject (or a component's GameObject) is copied with its whole hierarchy: serialized fields are copied and
        /// references into the copied hierarchy point to the copies; then the copies get Awake/OnEnable if active.
        /// Other objects are copied field by field.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject go = original as GameObject;
            Component comp = original as Component;
            if (ReferenceEquals(go, null) && ReferenceEquals(comp, null))
            {
                Object copy = (Object)original.MemberwiseClone();
                copy.name = original.name + "(Clone)";
                return (T)copy;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject root = GameObject.Clone(go ?? comp.gameObject, map);
            foreach (KeyValuePair<Object, Object> p in map)
                if (p.Key is Component)
                    Serializer.Copy(p.Key, p.Value, map);
            root.name += "(Clone)";
            if (root.activeInHierarchy)
                root.Activation(true);
            return (T)map[original];
        }

        /// <summary>Takes effect at the end of the current frame (between frames: of the next one), as in Unity.</summary>
        public static void Destroy(Object obj)
        {
            if (!ReferenceEquals(obj, null) && !Host.pending.Contains(obj))
                Host.pending.Add(obj);
        }

        public static void DestroyImmediate(Object obj) { obj.DestroyNow(); }

        /// <summary>There is one scene only, so every object is kept anyway.</summary>
        public static void DontDestroyOnLoad(Object target) { }

        internal virtual void DestroyNow() { destroyed = true; }
        public static implicit operator bool(Object exists) { return !ReferenceEquals(exists, null) && !exists.destroyed; }

        public static bool operator ==(Object x, Object y)
        {
            if (ReferenceEquals(x, null) || ReferenceEquals(y, null))
                return !x && !y;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) { return !(x == y); }
    }
}
