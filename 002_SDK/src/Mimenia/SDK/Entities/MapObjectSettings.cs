using UnityEngine;

namespace Mimenia.SDK.Entities
{
    /// <summary>
    /// Settings of an entity data as a map object: its entrance, as an offset from its view's
    /// position.
    /// </summary>
    public class MapObjectSettings : ScriptableObject
    {
        public bool SpecifyEntrance;
        public Vector3 EntrancePosition;
    }
}
