// Stands in for UnityEngine.ScriptableObject: an engine object that is not on a GameObject.
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        /// <summary>A new instance of the type, after its Awake, as Unity makes one.</summary>
        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject instance = (ScriptableObject)Activator.CreateInstance(type, true);
            Host.Send(instance, "Awake", null);
            return instance;
        }
    }
}
