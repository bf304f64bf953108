namespace UnityEngine.Purchasing
{
    public class ProductDefinition
    {
        public string id { get { throw null; } }
    }
}
