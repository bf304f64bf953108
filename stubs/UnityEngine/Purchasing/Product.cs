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
