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

namespace UnityEngine.Purchasing.Security
{
    public class AppleInAppPurchaseReceipt : IPurchaseReceipt
    {
        public int quantity { get { throw null; } }
        public string originalTransactionIdentifier { get { throw null; } }
        public DateTime cancellationDate { get { throw null; } }
        public string transactionID { get { throw null; } }
        public string productID { get { throw null; } }
        public DateTime purchaseDate { get { throw null; } }
    }
}
