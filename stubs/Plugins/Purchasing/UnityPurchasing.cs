// Stand-in for Unity IAP's UnityPurchasing and the store behind it. There is no billing: Initialize
// builds a controller with the products it is given and reports it at once, every purchase fails
// with PaymentDeclined, a restore restores nothing and no receipt is validated. Only a test's own
// call to ApproveNextPurchaseForTest makes the next purchase go through.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public static class UnityPurchasing
    {
        static bool approveNextPurchase;

        static UnityPurchasing()
        {
            StandIn.Resetting += () => approveNextPurchase = false;
        }

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            StandIn.Log("purchasing initialize: " + builder.products.Count + " products");
            if (builder.products.Count == 0)
            {
                listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                return;
            }
            StandInStore store = new StandInStore(listener, builder.products.ConvertAll(d => new Product(d)));
            listener.OnInitialized(store, store);
        }

        /// <summary>
        /// Stand-in only, for tests: the next purchase is approved instead of declined. Never called
        /// by the game.
        /// </summary>
        public static void ApproveNextPurchaseForTest()
        {
            approveNextPurchase = true;
        }

        internal static bool TakeApproval()
        {
            bool approved = approveNextPurchase;
            approveNextPurchase = false;
            return approved;
        }
    }

    class StandInStore : IStoreController, IExtensionProvider, IAppleExtensions, IUnityChannelExtensions
    {
        IStoreListener listener;

        public ProductCollection products { get; private set; }

        public StandInStore(IStoreListener listener, List<Product> products)
        {
            this.listener = listener;
            this.products = new ProductCollection(products);
        }

        public void InitiatePurchase(string productId)
        {
            InitiatePurchase(products.WithID(productId));
        }

        public void InitiatePurchase(Product product)
        {
            if (product == null)
            {
                StandIn.Log("purchase of an unknown product ignored");
                return;
            }
            if (!UnityPurchasing.TakeApproval())
            {
                StandIn.Log("purchase " + product.definition.id + " declined: no payment");
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                return;
            }
            StandIn.Log("purchase " + product.definition.id + " approved by a test");
            product.receipt = "{\"Store\":\"fake\",\"TransactionID\":\"" + Guid.NewGuid().ToString("N") + "\",\"Payload\":\"\"}";
            listener.ProcessPurchase(new PurchaseEventArgs(product));
        }

        public T GetExtension<T>() where T : IStoreExtension
        {
            return this is T extension ? extension : default(T);
        }

        public void RestoreTransactions(Action<bool> callback)
        {
            StandIn.Log("restore purchases: nothing to restore");
            callback(true);
        }

        public void ValidateReceipt(string transactionId, Action<bool, string, string> callback)
        {
            StandIn.Log("validate receipt " + transactionId + ": refused, no channel server");
            callback(false, string.Empty, string.Empty);
        }
    }
}
