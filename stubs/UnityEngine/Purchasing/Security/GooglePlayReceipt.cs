using System;

namespace UnityEngine.Purchasing.Security
{
    public class GooglePlayReceipt : IPurchaseReceipt
    {
        public string purchaseToken { get { throw null; } }
        public GooglePurchaseState purchaseState { get { throw null; } }
        public string transactionID { get { throw null; } }
        public string productID { get { throw null; } }
        public DateTime purchaseDate { get { throw null; } }
    }
}
