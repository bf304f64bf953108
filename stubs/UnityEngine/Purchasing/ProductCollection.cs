namespace UnityEngine.Purchasing
{
    public class ProductCollection
    {
        public Product[] all { get { throw null; } }
    }
}
