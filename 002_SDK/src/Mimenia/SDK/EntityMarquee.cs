using System;
using UnityEngine;
using Mimenia.SDK.Entities;

namespace Mimenia.SDK
{
    public class EntityMarquee : EntityRepairable
    {
        public event Action OnRepaired;
        public Transform Chest { get { throw new NotImplementedException(); } }
        public bool TryRepair(bool forced) { throw new NotImplementedException(); }
    }
}
