using UnityEngine;
using Mimenia.SDK.Entities;

namespace Mimenia.SDK
{
    /// <summary>
    /// The railway station, repaired for the train.
    /// </summary>
    public class EntityMarquee : EntityRepairable
    {
        /// <summary>
        /// The reward chest on its view, null if none.
        /// </summary>
        public Transform Chest { get { return ViewObject != null ? ViewObject.transform.Find("Chest") : null; } }
    }
}
