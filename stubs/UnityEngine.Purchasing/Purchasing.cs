// Stand-in for Unity IAP (UnityEngine.Purchasing), a billing service: the store here lists the
// products it is given and answers every purchase unpaid, through OnPurchaseFailed. It restores
// nothing and has no store-specific extensions.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum PurchaseProcessingResult { Complete }
    public enum PurchaseFailureReason { PaymentDeclined }
    public enum InitializationFailureReason { }

    public class ProductDefinition
    {
        public string id, storeSpecificId;
    }

    public class Product
    {
        public Product(string id)
        {
            definition = new ProductDefinition { id = id, storeSpecificId = id };
        }

        public ProductDefinition definition { get; }
        /// <summary>
        /// Always true in this stub, unlike Unity IAP, where it is false for products the store did
        /// not return.
        /// </summary>
        public bool availableToPurchase => true;
    }

    public class ProductCollection
    {
        internal readonly List<Product> all = new List<Product>();
        public Product WithID(string id) => all.FirstOrDefault(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
        public Product purchasedProduct { get; }
    }

    // Store-specific product ids, keyed by product id; this store uses the general ids.
    public class IDs : Dictionary<string, string> { }

    public static class AppleAppStore { public const string Name = "AppleAppStore"; }
    public static class GooglePlay { public const string Name = "GooglePlay"; }

    public interface IPurchasingModule { }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        internal readonly ProductCollection products = new ProductCollection();
        public static ConfigurationBuilder Instance(IPurchasingModule module) => new ConfigurationBuilder();
        public void AddProduct(string id, ProductType type) => products.all.Add(new Product(id));
        public void AddProduct(string id, ProductType type, IDs storeIDs) => AddProduct(id, type);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>();
    }

    public interface IAppleExtensions
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Store store = new Store { listener = listener, products = builder.products };
            // OnInitialized runs at once, inside Initialize, unlike Unity IAP, which calls it
            // later after the store answers.
            listener.OnInitialized(store, store);
        }

        class Store : IStoreController, IExtensionProvider
        {
            public IStoreListener listener;
            public ProductCollection products { get; set; }
            public void InitiatePurchase(Product product) => listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            public T GetExtension<T>() => default;
        }
    }
}
