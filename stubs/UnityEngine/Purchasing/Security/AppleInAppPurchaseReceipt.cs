using System;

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
