// Stands in for Unity IAP 1.x: the purchasing module, the store names and the builder that lists the products to sell.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public interface IPurchasingModule { }
    public interface IStoreConfiguration { }

    public interface IGooglePlayConfiguration : IStoreConfiguration
    {
        void SetPublicKey(string key);
    }

    public class StandardPurchasingModule : IPurchasingModule, IGooglePlayConfiguration
    {
        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }

        /// <summary>The stand-in store signs nothing, so the key has nothing to check.</summary>
        public void SetPublicKey(string key)
        {
        }
    }

    public class AppleAppStore { public const string Name = "AppleAppStore"; }
    public class GooglePlay { public const string Name = "GooglePlay"; }
    public class AmazonApps { public const string Name = "AmazonAppStore"; }

    /// <summary>Store-specific product ids: store name to id.</summary>
    public class IDs : Dictionary<string, string>
    {
        public void Add(string id, params string[] stores)
        {
            foreach (var store in stores)
                this[store] = id;
        }
    }

    public class ConfigurationBuilder
    {
        private IPurchasingModule module;
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
        {
            return new ConfigurationBuilder { module = first };
        }

        public T Configure<T>() where T : IStoreConfiguration
        {
            return (T)module;
        }

        /// <summary>Adds a product sold in the first store its ids name.</summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            products.Add(new ProductDefinition { id = id, storeName = storeIDs.Keys.First() });
            return this;
        }
    }
}
