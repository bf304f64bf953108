// Stands in for UnityEngine.Camera: renders nothing; main is the first enabled camera on an active object.
using System.Linq;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public static Camera main
        {
            get { return Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Camera>()).FirstOrDefault(c => c.enabled); }
        }
    }
}
