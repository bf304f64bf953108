using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

namespace UnityEngine.Purchasing
{
    public class Product
    {
        public ProductDefinition definition { get { throw null; } }
        public ProductMetadata metadata { get { throw null; } }
        public bool availableToPurchase { get { throw null; } }
        public string receipt { get { throw null; } }
    }
}
