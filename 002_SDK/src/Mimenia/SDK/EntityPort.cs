using Mimenia.SDK.Entities;

namespace Mimenia.SDK
{
    /// <summary>
    /// The flying ship's port.
    /// </summary>
    public class EntityPort : EntityRepairable
    {
        /// <summary>
        /// Sends its ship on its first trip at once.
        /// </summary>
        public void ForceStart()
        {
            FlyingShip.instance.StartShip();
        }
    }
}
