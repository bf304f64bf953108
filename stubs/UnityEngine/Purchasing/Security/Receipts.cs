// Stands in for Unity IAP 1.x receipt validation: the receipts a validated purchase yields (plain data).
using System;

namespace UnityEngine.Purchasing.Security
{
    public enum GooglePurchaseState { Purchased, Cancelled, Refunded }

    public interface IPurchaseReceipt
    {
        string transactionID { get; }
        string productID { get; }
        DateTime purchaseDate { get; }
    }

    public class GooglePlayReceipt : IPurchaseReceipt
    {
        public string transactionID { get; internal set; }
        public string productID { get; internal set; }
        public DateTime purchaseDate { get; internal set; }
        public string purchaseToken { get; internal set; }
        public GooglePurchaseState purchaseState { get; internal set; }
    }

    /// <summary>
    /// This receipt has fewer fields than Unity's, which also has originalPurchaseDate,
    /// subscriptionExpirationDate and productType.
    /// </summary>
    public class AppleInAppPurchaseReceipt : IPurchaseReceipt
    {
        public string transactionID { get; internal set; }
        public string productID { get; internal set; }
        public DateTime purchaseDate { get; internal set; }
        public int quantity { get; internal set; }
        public string originalTransactionIdentifier { get; internal set; }
        public DateTime cancellationDate { get; internal set; }
    }
}
