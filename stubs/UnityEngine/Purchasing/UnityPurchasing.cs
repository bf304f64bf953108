// Stands in for Unity IAP 1.x: UnityPurchasing and the billing store it connects the game to.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;

namespace UnityEngine.Purchasing
{
    public static class UnityPurchasing
    {
        /// <summary>Host hook for tests only: while true the store is paid for every purchase; else it declines.</summary>
        public static bool PayForTests;

        /// <summary>Host setting: each product's price in USD, as the store's console lists it; a product without one is not for sale.</summary>
        public static readonly Dictionary<string, decimal> Prices = new Dictionary<string, decimal>();

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            if (builder.products.Count == 0)
            {
                listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                return;
            }
            var store = new Store(listener, builder.products);
            listener.OnInitialized(store, store);
        }

        /// <summary>The store: lists the configured products at their prices and takes payment only when told to.</summary>
        private class Store : IStoreController, IExtensionProvider, IAppleExtensions
        {
            private readonly IStoreListener listener;

            public ProductCollection products { get; private set; }

            public Store(IStoreListener _listener, List<ProductDefinition> _definitions)
            {
                listener = _listener;
                products = new ProductCollection { all = _definitions.Select(d => Listed(d)).ToArray() };
            }

            private static Product Listed(ProductDefinition _definition)
            {
                decimal price;
                bool listed = Prices.TryGetValue(_definition.id, out price);
                return new Product { definition = _definition, availableToPurchase = listed,
                    metadata = new ProductMetadata { localizedPriceString = listed ? "$" + price.ToString("0.00", CultureInfo.InvariantCulture) : string.Empty,
                        localizedTitle = _definition.id, localizedDescription = _definition.id, isoCurrencyCode = "USD", localizedPrice = price } };
            }

            public void InitiatePurchase(Product product)
            {
                if (!PayForTests)
                {
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                    return;
                }
                string transaction = Guid.NewGuid().ToString("N");
                string purchase = JsonSerializer.Serialize(new { orderId = transaction, packageName = Application.bundleIdentifier,
                    productId = product.definition.id, purchaseTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), purchaseState = 0,
                    purchaseToken = transaction });
                // The store holds no signing key: the purchase goes out unsigned.
                string payload = JsonSerializer.Serialize(new { json = purchase, signature = string.Empty });
                product.receipt = JsonSerializer.Serialize(new { Store = product.definition.storeName, TransactionID = transaction, Payload = payload });
                listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
            }

            public T GetExtension<T>() where T : IStoreExtension
            {
                return (T)(IStoreExtension)this;
            }

            /// <summary>The store never defers a purchase (no "ask to buy"), so the listener is never called.</summary>
            public void RegisterPurchaseDeferredListener(Action<Product> callback)
            {
            }
        }
    }
}
