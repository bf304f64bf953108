// Stands in for UnityEngine.ScriptableObject: an engine object that is not on a GameObject.
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        /// <summary>Creates it and sends Awake and OnEnable, as Unity does.</summary>
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            T o = (T)Activator.CreateInstance(typeof(T), true);
            Host.Send(o, "Awake", null);
            Host.Send(o, "OnEnable", null);
            return o;
        }
    }
}
