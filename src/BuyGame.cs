/*
 * Sells the full game through Unity IAP. Start registers the catalog's products and starts
 * initialization, and OnInitialized stores the controller and extensions that GetPrice,
 * BuyCompleteGame and RestorePurchases need. ProcessPurchase saves the flag that WasPurchased
 * reads and tells UIBuyGame.
 */
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// The full-game purchase through Unity IAP, with the product of the default catalog. The purchase
/// is kept in ZPlayerPrefs under TestIAP.key and reported to UIBuyGame.
/// </summary>
public class BuyGame : MonoBehaviour, IStoreListener
{
    public static BuyGame instance;

    IStoreController controller;
    IExtensionProvider extensions;
    string productId;

    #region MonoBehaviour methods
    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // productId is overwritten on each pass, so with several products it ends as the last one.
        foreach (var product in ProductCatalog.LoadDefaultCatalog().allProducts)
        {
            // The catalog holds the full-game product.
            productId = product.id;
            builder.AddProduct(product.id, product.type);
        }

        UnityPurchasing.Initialize(this, builder);
    }
    #endregion

    #region Public methods
    public bool WasPurchased()
    {
        return ZPlayerPrefs.GetInt(TestIAP.key, 0) == 1;
    }

    public bool IsInitialized()
    {
        // Both stay null until OnInitialized runs, so GetPrice returns null before then.
        return controller != null && extensions != null;
    }

    public string GetPrice()
    {
        if (IsInitialized())
            return controller.products.WithID(productId).metadata.localizedPriceString;
        return null;
    }

    public void BuyCompleteGame()
    {
        // Needs initialization first, since controller is null until OnInitialized.
        controller.InitiatePurchase(productId);
    }

    /// <summary>
    /// Restored purchases come through ProcessPurchase; a restore that brought none fails.
    /// </summary>
    public void RestorePurchases()
    {
        // The callback ignores result and checks the saved flag instead, which ProcessPurchase
        // sets for each restored transaction of productId.
        extensions.GetExtension<IAppleExtensions>().RestoreTransactions(delegate (bool result)
        {
            if (!WasPurchased())
                UIBuyGame.instance.OnPurchaseFailed();
        });
    }
    #endregion

    #region IStoreListener
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        this.controller = controller;
        this.extensions = extensions;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("BuyGame OnInitializeFailed: " + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        if (e.purchasedProduct.definition.id == productId)
        {
            ZPlayerPrefs.SetInt(TestIAP.key, 1);
            UIBuyGame.instance.OnPurchaseComplete();
        }
        // Complete is returned for every product, matching or not, so Unity IAP treats each
        // purchase as handled and does not deliver it again.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log("BuyGame OnPurchaseFailed: " + failureReason);
        UIBuyGame.instance.OnPurchaseFailed();
    }
    #endregion
}
