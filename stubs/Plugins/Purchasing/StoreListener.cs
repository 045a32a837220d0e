// Stand-in for Unity IAP's listener and controller interfaces, their extensions and their event
// types; the stand-in store (UnityPurchasing) implements them.
using System;

namespace UnityEngine.Purchasing
{
    public enum InitializationFailureReason
    {
        PurchasingUnavailable,
        NoProductsAvailable,
        AppNotKnown
    }

    /// <summary>
    /// Only PaymentDeclined is defined here; Unity IAP also has reasons such as UserCancelled and
    /// DuplicateTransaction.
    /// </summary>
    public enum PurchaseFailureReason
    {
        PaymentDeclined
    }

    /// <summary>
    /// Unity IAP's Pending, which leaves a purchase open until it is confirmed, is not defined
    /// here.
    /// </summary>
    public enum PurchaseProcessingResult
    {
        Complete
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; private set; }

        internal PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
        void InitiatePurchase(string productId);
    }

    public interface IStoreExtension
    {
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IUnityChannelExtensions : IStoreExtension
    {
        void ValidateReceipt(string transactionId, Action<bool, string, string> callback);
    }
}
