/*
 * Implements IAPWrapper on top of Unity Purchasing. Start registers every bank bundle as a
 * consumable under a store name picked from BundleManager.platform, builds the receipt validator,
 * and initializes purchasing with this object as listener. OnInitialized keeps the controller,
 * copies localized prices onto matching bundles (or marks them unpurchasable), and replays a
 * purchase requested before initialization. Buy either starts initialization and remembers the
 * request, or starts the purchase for the matching product. ProcessPurchase checks receipts on
 * Android, iPhone and macOS players before granting the item through PlayerItems.purchase.
 */
using System.Linq;

using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using Mimenia.SDK.Config;

namespace Mimenia.SDK.IAP
{
    public class IAPUnityWrapper : IAPWrapper, IStoreListener
    {
        /// <summary>
        /// Static and null until OnInitialized runs; Buy uses this null check to decide whether
        /// initialization is still needed.
        /// </summary>
        private static IStoreController m_Controller;
        private IAppleExtensions m_AppleExtensions;

        /// <summary>
        /// Holds one pending bundle id requested before initialization; a later request overwrites
        /// an earlier one.
        /// </summary>
        private string buyItem = string.Empty;

        /// <summary>
        /// Created in Start, before UnityPurchasing.Initialize, so it exists by the time purchases
        /// are processed.
        /// </summary>
        private CrossPlatformValidator validator;

        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            m_Controller = controller;
            m_AppleExtensions = extensions.GetExtension<IAppleExtensions>();

            // Deferred purchases are only logged by OnDeferred; nothing is granted at that point.
            m_AppleExtensions.RegisterPurchaseDeferredListener(OnDeferred);

            foreach (var product in controller.products.all)
            {
                var bundle = BankBundles.getBySKU(product.definition.id);
                if (product.availableToPurchase && bundle != null) {
                    // A price is accepted only if it is above 0.1 and has a display string. For
                    // example, 0.99 with "$0.99" is copied onto the bundle. A price of 0 is logged
                    // as strange, and the bundle keeps its old price.
                    if (product.metadata.localizedPrice > 0.1m && !string.IsNullOrEmpty(product.metadata.localizedPriceString)) {
                        bundle.price = product.metadata.localizedPriceString;
                        bundle.currency = product.metadata.isoCurrencyCode;
                    } else {
                        Debug.LogError("Strange price for "
                            + string.Join(" - ", new[] {product.receipt
                                , product.metadata.localizedTitle
                                , product.metadata.localizedDescription
                                , product.metadata.isoCurrencyCode
                                , product.metadata.localizedPrice.ToString()
                                , product.metadata.localizedPriceString
                            }));
                    }
                } else if (bundle != null) {
                    // A known bundle whose product cannot be bought is flagged so it cannot be
                    // purchased.
                    bundle.canPurchase = false;
                } else {
                    Debug.LogError("Unknown bundle [" + product.definition.id + "]");
                }
            }

            // Replays the purchase that triggered initialization; Buy clears buyItem before
            // searching, so the replay happens once.
            if (!string.IsNullOrEmpty(buyItem)) {
                Buy(buyItem);
            }
        }

        public override void Buy(string pBundle)
        {
            if (m_Controller == null) {
                buyItem = pBundle;
                // Starts initialization; the purchase continues from OnInitialized once the
                // controller exists.
                Start();
                return;
            }

            buyItem = string.Empty;
            foreach (var product in m_Controller.products.all)
            {
                // The product id must equal the bundle string exactly; if nothing matches, the
                // loop falls through to the error log and no purchase starts.
                if (product.definition.id == pBundle)
                {
                    m_Controller.InitiatePurchase(product);
                    return;
                }
            }
            Debug.LogError("Unknown bundle " + pBundle);
        }

        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
        {
            // Receipts are validated only on these three platforms; on any other platform the item
            // is granted without validation.
            if (Application.platform == RuntimePlatform.Android ||
                Application.platform == RuntimePlatform.IPhonePlayer ||
                Application.platform == RuntimePlatform.OSXPlayer)
            {
                try
                {
                    var result = validator.Validate(e.purchasedProduct.receipt);
                    Debug.Log("Receipt is valid. Contents:");

                    foreach (IPurchaseReceipt productReceipt in result)
                    {
                        Debug.Log(productReceipt.productID);
                        Debug.Log(productReceipt.purchaseDate);
                        Debug.Log(productReceipt.transactionID);

                        GooglePlayReceipt google = productReceipt as GooglePlayReceipt;
                        if (null != google)
                        {
                            Debug.Log(google.purchaseState);
                            Debug.Log(google.purchaseToken);
                        }

                        AppleInAppPurchaseReceipt apple = productReceipt as AppleInAppPurchaseReceipt;

                        if (null != apple)
                        {
                            Debug.Log(apple.originalTransactionIdentifier);
                            Debug.Log(apple.cancellationDate);
                            Debug.Log(apple.quantity);
                        }
                    }
                }
                catch (IAPSecurityException)
                {
                    Debug.Log("Invalid receipt, not unlocking content");
                    // An invalid receipt still returns Complete, so the transaction is finished
                    // without granting content.
                    return PurchaseProcessingResult.Complete;
                }
            }

            Items.PlayerItems.purchase(e.purchasedProduct.definition.id);
            // Complete tells Unity Purchasing the purchase is fully handled, so it is not
            // delivered again.
            return PurchaseProcessingResult.Complete;
        }

        public void OnPurchaseFailed(Product item, PurchaseFailureReason r)
        {
            Debug.Log("Purchase failed: " + item.definition.id);
            Debug.Log(r);
        }

        public void OnInitializeFailed(InitializationFailureReason error)
        {
            Debug.Log("Billing failed to initialize!");
            switch (error)
            {
                case InitializationFailureReason.AppNotKnown:
                    Debug.LogError("Is your App correctly uploaded on the relevant publisher console?");
                    break;
                case InitializationFailureReason.PurchasingUnavailable:
                    Debug.Log("Billing disabled!");
                    break;
                case InitializationFailureReason.NoProductsAvailable:
                    Debug.Log("No products available for purchase!");
                    break;
            }
        }

        private void Start() {
                        
            // Registers this object as the target of IAPWrapper.Purchase.
            IAPWrapper.Instance = this;

            var module = StandardPurchasingModule.Instance();

            var builder = ConfigurationBuilder.Instance(module);

            builder.Configure<IGooglePlayConfiguration>().SetPublicKey(BundleManager.publicMarketKey);

            var bundles = BankBundles.assets();
            foreach (var b in bundles) {

                // Each product uses the bundle string as both its id and its store id. Any
                // unlisted platform falls back to the Google Play store name.
                switch (BundleManager.platform) {
                    case PlatformTypes.IOS:
                        builder.AddProduct(b, ProductType.Consumable, new IDs { { b, AppleAppStore.Name } });
                        break;
                    case PlatformTypes.AMAZON:
                        builder.AddProduct(b, ProductType.Consumable, new IDs { { b, AmazonApps.Name } });
                        break;
                    case PlatformTypes.ANDROID:
                        builder.AddProduct(b, ProductType.Consumable, new IDs { { b, GooglePlay.Name } });
                        break;
                    default:
                        builder.AddProduct(b, ProductType.Consumable, new IDs { { b, GooglePlay.Name } });
                        break;
                }
            }

            // Built from the store tangle data and the application bundle identifier.
            validator = new CrossPlatformValidator(GooglePlayTangle.Data(), AppleTangle.Data(), Application.bundleIdentifier);

            UnityPurchasing.Initialize(this, builder);
        }

        void OnTransactionsRestored(bool success)
        {
            Debug.Log("Transactions restored.");
        }

        void OnDeferred(Product item)
        {
            Debug.Log("Purchase deferred: " + item.definition.id);
        }
    }
}
