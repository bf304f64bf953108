using System;
using UnityEngine;
using Mimenia.SDK.Entities;

namespace Mimenia.SDK
{
    public class EntityMarquee : EntityRepairable
    {
        public event Action OnRepaired;
        public Transform Chest { get { throw null; } }
        public bool TryRepair(bool forced) { throw null; }
    }
}
