using UnityEngine;

namespace Mimenia.SDK.Entities
{
    public class MapObjectSettings
    {
        public bool SpecifyEntrance;
        public Vector3 EntrancePosition;
    }
}
