using System;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Unity IAP listener. It keeps one store controller for the whole app and records purchases in
/// PlayerPrefs.
/// </summary>
public class InAppPurchases : MonoBehaviour, IStoreListener
{
    #region Singleton Methods
    private static InAppPurchases instance;

    /// <summary>
    /// Property for instance. You may access this using InAppPurchases.Instance
    /// </summary>
    public static InAppPurchases Instance
    {
        get
        {
            if (instance == null)
            {
                // Looked up only while nothing is cached. Returns null if no InAppPurchases is in
                // the scene.
                instance = FindObjectOfType(typeof(InAppPurchases)) as InAppPurchases;
            }
            return instance;
        }
    }
    #endregion
    /// <summary>
    /// ProcessPurchase compares these with exact ordinal matching, so they must equal the ids given
    /// to the builder, case included.
    /// </summary>
    public static string SKU_PURCHASE_1000_COINS = "com.brilalio.food.court.cooking.game.purchasethousandcoins";
    public static string SKU_PURCHASE_REMOVEADS = "com.brilalio.food.court.cooking.game.removeads";

    /// <summary>
    /// Static, so a later InAppPurchases instance sees the existing controller and skips
    /// initialization.
    /// </summary>
    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.
    private void Start()
    {
        
        // Kept across scene loads so the listener handed to UnityPurchasing is still alive for
        // late callbacks.
        DontDestroyOnLoad(this);
        if (m_StoreController == null)
        {  
            // Begin to configure our connection to Purchasing
            InitializePurchasing();
            
        }
    }
    public void InitializePurchasing()
    {
        // If we have already connected to Purchasing ...
        if (IsInitialized())
        {
            // ... we are done here.
            return;
        }

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Coins are consumable and can be bought again and again. Ad removal is non-consumable and
        // can be restored.
        builder.AddProduct(SKU_PURCHASE_1000_COINS, ProductType.Consumable);
        builder.AddProduct(SKU_PURCHASE_REMOVEADS, ProductType.NonConsumable);
        
        // Asynchronous. OnInitialized or OnInitializeFailed follows later.
        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
        // Both are set together in OnInitialized. Until then, buying and restoring only log.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    // From IStoreListener
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {

        // Purchasing has succeeded initializing. Collect our Purchasing references.
        Debug.Log("OnInitialized: PASS");

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {

        // A consumable product has been purchased by this user.
        if (String.Equals(args.purchasedProduct.definition.id, SKU_PURCHASE_1000_COINS, StringComparison.Ordinal))
        {
            // Adds 1000 to the stored total. A missing key reads as 0, so the first purchase
            // stores 1000.
            PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) + 1000);
            Debug.Log(SKU_PURCHASE_1000_COINS + " Purchased Successfully.");

        }
        // A non-consumable product has been purchased by this user.
        if (String.Equals(args.purchasedProduct.definition.id, SKU_PURCHASE_REMOVEADS, StringComparison.Ordinal))
        {
            // The key is spelled out literally here, so anything reading the flag must use the
            // same string.
            PlayerPrefs.SetInt("RemoveAds", 1);
            Debug.Log(SKU_PURCHASE_REMOVEADS + " Purchased Successfully.");
        }
        
        // Return a flag indicating whether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
        // saving purchased products to the cloud, and when that save is delayed. 
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));

    }

    /// <summary>
    /// Only logged. Nothing retries, so IsInitialized stays false until InitializePurchasing is
    /// called again.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {

        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    /// <summary>
    /// Failures are only logged, and callers get no result back.
    /// </summary>
    void BuyProductID(string productId)
    {
        // If Purchasing has been initialized ...
        if (IsInitialized())
        {
            // ... look up the Product reference with the general product identifier and the Purchasing system's products collection.
            Product product = m_StoreController.products.WithID(productId);

            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));// ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed asynchronously.
                m_StoreController.InitiatePurchase(product);
            }
            // Otherwise ...
            else
            {
                // ... report the product look-up failure situation  
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");

            }
        }
        // Otherwise ...
        else
        {
            // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or retrying initialization.
            Debug.Log("BuyProductID FAIL. Not initialized.");


        }


    }
    public void PurchaseThousandCoins() {
        BuyProductID(SKU_PURCHASE_1000_COINS);
    }
    public void purchaseRemoveAds()
    {
        BuyProductID(SKU_PURCHASE_REMOVEADS);
    }
    /// <summary>
    /// Needs initialization. Only iPhone and macOS players start a restore here.
    /// </summary>
    public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            // ... begin restoring purchases
            Debug.Log("RestorePurchases started ...");
            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) => {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
           
        }
        // Otherwise ...
        else
        {
            // We are not running on an Apple device. No work is necessary to restore purchases.
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }
}
