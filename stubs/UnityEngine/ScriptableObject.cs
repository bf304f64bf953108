// Stands in for UnityEngine.ScriptableObject: an engine object that is not on a GameObject.
namespace UnityEngine
{
    public class ScriptableObject : Object
    {
    }
}
