namespace UnityEngine.Purchasing
{
    public enum PurchaseProcessingResult { Complete }
}
