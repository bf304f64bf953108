/*
 * Connects the Unity IAP service to the game's bank bundles and player items. Start makes this
 * object the shared store instance, declares every bundle SKU as a consumable for the store picked
 * by the build platform, builds a receipt validator and begins initialization. OnInitialized keeps
 * the controller, copies localized prices into matching bundles or marks unavailable ones as not
 * purchasable, and then replays any purchase queued before the store was ready. Buy either queues
 * the SKU and restarts initialization or starts the purchase. ProcessPurchase checks receipts on
 * Android, iOS and macOS players before granting the item.
 */
using Mimenia.SDK.Config;
using Mimenia.SDK.Items;

using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;

/// <summary>
/// IAP utils. Handles initialization and purchases.
/// </summary>
public class IAPUnityWrapper : IAPWrapper, IStoreListener
{
    /// <summary>
    /// Static, so every instance shares the controller from whichever initialization succeeded; Buy
    /// treats null as "not initialized yet".
    /// </summary>
    private static IStoreController m_Controller;
    private IAppleExtensions m_AppleExtensions;

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        m_Controller = controller;
        m_AppleExtensions = extensions.GetExtension<IAppleExtensions>();
        m_AppleExtensions.RegisterPurchaseDeferredListener(this.OnDeferred);

        foreach (Product p in controller.products.all)
        {
            // getBySKU gives null for SKUs with no bundle, which picks the third branch below.
            var bundle = Mimenia.SDK.IAP.BankBundles.getBySKU(p.definition.id);
            if (p.availableToPurchase && bundle != null)
            {
                // Only a price above 0.1 with a non-empty display string replaces the bundle's
                // configured price. For example, a product reporting 0 keeps the default price and
                // is logged as strange.
                if (p.metadata.localizedPrice > 0.1M && !string.IsNullOrEmpty(p.metadata.localizedPriceString))
                {
                    bundle.price = p.metadata.localizedPriceString;
                    bundle.currency = p.metadata.isoCurrencyCode;
                }
                else
                {
                    Debug.LogError("Strange price for " + string.Join(" - ",
                        new string[] { p.receipt, p.metadata.localizedTitle, p.metadata.localizedDescription, p.metadata.isoCurrencyCode, p.metadata.localizedPrice.ToString(), p.metadata.localizedPriceString }));
                }
            }
            else if (bundle != null)
            {
                // The store knows this SKU but will not sell it now, so the bundle is flagged for
                // the UI.
                bundle.canPurchase = false;
            }
            else
            {
                Debug.LogError("Unknown bundle [" + p.definition.id + "]");
            }
        }

        // Replays the single purchase that Buy queued while the controller was still null.
        if (!string.IsNullOrEmpty(buyItem)) Buy(buyItem);
    }

    /// <summary>
    /// Holds at most one pending SKU; a second Buy before initialization overwrites the first.
    /// </summary>
    private string buyItem = string.Empty;

    public override void Buy(string pBundle)
    {
        // Before initialization, the SKU is remembered and Start runs again to restart setup;
        // OnInitialized then calls Buy with it.
        if (m_Controller == null)
        {
            buyItem = pBundle;
            this.Start();
            return;
        }
        // Cleared so the replay from OnInitialized does not fire a second time.
        buyItem = string.Empty;
        // Linear search by product id; an id the store did not load falls through to the error
        // log.
        foreach (Product p in m_Controller.products.all)
        {
            if (p.definition.id == pBundle)
            {
                m_Controller.InitiatePurchase(p);
                return;
            }
        }
        Debug.LogError("Unknown bundle " + pBundle);
    }

    private CrossPlatformValidator validator;

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        // Receipts are validated only on these players; on other platforms the item is granted
        // without checking.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            try
            {
                // validator is created in Start, so Start must have run first. Validate throws
                // IAPSecurityException for a receipt that fails checking.
                var result = validator.Validate(e.purchasedProduct.receipt);

                foreach (IPurchaseReceipt productReceipt in result)
                {
                    GooglePlayReceipt google = productReceipt as GooglePlayReceipt;

                    AppleInAppPurchaseReceipt apple = productReceipt as AppleInAppPurchaseReceipt;
                }
            }
            catch (IAPSecurityException)
            {
                // A rejected receipt is still reported as Complete so the store treats the
                // transaction as finished, but no item is granted.
                return PurchaseProcessingResult.Complete;
            }
        }
        // The product id is the bundle SKU, so PlayerItems receives the same key that BankBundles
        // uses.
        PlayerItems.purchase(e.purchasedProduct.definition.id);
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product item, PurchaseFailureReason r)
    {

    }

    /// <summary>
    /// Only logs the reason; nothing here retries, and a later Buy sees a null controller and calls
    /// Start again.
    /// </summary>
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

    void Start()
    {
        // Registering here is what lets the static IAPWrapper.Purchase reach this object.
        Instance = this;

        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        builder.Configure<IGooglePlayConfiguration>().SetPublicKey(BundleManager.publicMarketKey);
        var data = Mimenia.SDK.IAP.BankBundles.assets();

        foreach (string p in data)
        {
            // Each SKU is registered under the same id for the store chosen by
            // BundleManager.platform; any platform not listed falls back to Google Play.
            switch (BundleManager.platform)
            {
                case PlatformTypes.IOS:
                    builder.AddProduct(p, ProductType.Consumable, new IDs { { p, AppleAppStore.Name } });                    
                    break;
                case PlatformTypes.AMAZON:
                    builder.AddProduct(p, ProductType.Consumable, new IDs { { p, AmazonApps.Name } });
                    break;
                case PlatformTypes.ANDROID:
					builder.AddProduct(p, ProductType.Consumable, new IDs { { p, GooglePlay.Name } });
        			break;
                default:
                    builder.AddProduct(p, ProductType.Consumable, new IDs { { p, GooglePlay.Name } });
                    break;
            }
            
        }

        // The validator is built from the tangle data and the app's bundle identifier, and it must
        // exist before any ProcessPurchase call.
        validator = new CrossPlatformValidator(GooglePlayTangle.Data(), AppleTangle.Data(), Application.bundleIdentifier);
        // Initialization is asynchronous; the result arrives later through OnInitialized or
        // OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }

    private void OnTransactionsRestored(bool success) { }

    private void OnDeferred(Product item) { }
}
