namespace UnityEngine.Purchasing
{
    public class ConfigurationBuilder
    {
        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { throw null; }
        public T Configure<T>() where T : IStoreConfiguration { throw null; }
        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs) { throw null; }
    }
}
