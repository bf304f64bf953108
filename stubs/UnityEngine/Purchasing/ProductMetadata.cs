namespace UnityEngine.Purchasing
{
    public class ProductMetadata
    {
        public string localizedPriceString { get { throw null; } }
        public string localizedTitle { get { throw null; } }
        public string localizedDescription { get { throw null; } }
        public string isoCurrencyCode { get { throw null; } }
        public decimal localizedPrice { get { throw null; } }
    }
}
