namespace UnityEngine.Purchasing
{
    public enum PurchaseFailureReason {  }
}
