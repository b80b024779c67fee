// Stand-in for Unity IAP (UnityEngine.Purchasing): a plain billing store. It answers unpaid: a
// purchase fails with PaymentDeclined, unless a test's own call (StandInStore.PayNextPurchase)
// makes the next one go through. Products have no price unless a test's own call
// (StandInStore.SetPrice) gives one.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product, string payload);
        void ConfirmPendingPurchase(Product product);
    }

    public interface IStoreExtension { }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IAppleExtensions : IStoreExtension
    {
        void SetApplicationUsername(string applicationUsername);
        void RestoreTransactions(Action<bool> callback);
        void RegisterPurchaseDeferredListener(Action<Product> callback);
    }

    public interface IPurchasingModule { }

    public sealed class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public enum ProductType { Consumable, NonConsumable, Subscription }

    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

    public enum PurchaseProcessingResult { Complete, Pending }

    public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }

    public static class GooglePlay
    {
        public const string Name = "GooglePlay";
    }

    // Store-specific product ids by store name.
    public sealed class IDs : IEnumerable<KeyValuePair<string, string>>
    {
        readonly Dictionary<string, string> _ids = new Dictionary<string, string>();

        public void Add(string id, params string[] stores) { foreach (string store in stores) _ids[store] = id; }

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator() { return _ids.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public sealed class ConfigurationBuilder
    {
        internal readonly List<Product> products = new List<Product>();

        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder(); }

        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            // Only the id listed under GooglePlay is kept, falling back to the generic id; Unity's
            // builder keeps every store's id and uses the one for the store in use.
            string storeId = storeIDs.FirstOrDefault(p => p.Key == GooglePlay.Name).Value ?? id;
            products.Add(new Product(new ProductDefinition(id, storeId, type)));
            return this;
        }
    }

    public sealed class ProductDefinition
    {
        public string id { get; private set; }
        public string storeSpecificId { get; private set; }
        public ProductType type { get; private set; }

        internal ProductDefinition(string id, string storeSpecificId, ProductType type) { this.id = id; this.storeSpecificId = storeSpecificId; this.type = type; }
    }

    // A product's price as the store gives it: 0 with no currency unless StandInStore.SetPrice set one.
    public sealed class ProductMetadata
    {
        readonly string _id;

        internal ProductMetadata(string id) { _id = id; }

        public decimal localizedPrice { get { return StandInStore.PriceOf(_id).price; } }
        /// <summary>
        /// This is the bare decimal with no currency symbol, unlike Unity, where the store supplies
        /// a formatted string.
        /// </summary>
        public string localizedPriceString { get { return localizedPrice.ToString(); } }
        public string isoCurrencyCode { get { return StandInStore.PriceOf(_id).currency; } }
    }

    public sealed class Product
    {
        internal Product(ProductDefinition definition) { this.definition = definition; metadata = new ProductMetadata(definition.id); }

        public ProductDefinition definition { get; private set; }
        public ProductMetadata metadata { get; private set; }
        /// <summary>
        /// Every product is always available here, while Unity reports what the store says about
        /// each one.
        /// </summary>
        public bool availableToPurchase { get { return true; } }
        public string receipt { get; internal set; }
    }

    public sealed class ProductCollection
    {
        internal ProductCollection(Product[] products) { all = products; }

        public Product[] all { get; private set; }

        public Product WithID(string id) { return all.FirstOrDefault(p => p.definition.id == id); }
    }

    public sealed class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product product) { purchasedProduct = product; }

        public Product purchasedProduct { get; private set; }
    }

    public static class UnityPurchasing
    {
        // The store answers on the next frame, as the real one answers later.
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            StandInStore store = new StandInStore(listener, new ProductCollection(builder.products.ToArray()));
            // Initialization always succeeds here, so OnInitializeFailed is never called.
            Engine.Post(() => listener.OnInitialized(store, store));
        }
    }

    public sealed class StandInStore : IStoreController, IExtensionProvider, IAppleExtensions
    {
        static bool _payNext;
        static readonly Dictionary<string, (decimal price, string currency)> _prices = new Dictionary<string, (decimal price, string currency)>();

        static StandInStore() { Engine.OnReset += () => { _payNext = false; _prices.Clear(); }; }

        // A test's own call: the next purchase is paid.
        public static void PayNextPurchase() { _payNext = true; }

        // A test's own call: the product has this price in this currency.
        public static void SetPrice(string productId, decimal price, string currencyCode) { _prices[productId] = (price, currencyCode); }

        internal static (decimal price, string currency) PriceOf(string productId)
        {
            return _prices.TryGetValue(productId, out (decimal price, string currency) p) ? p : (0m, string.Empty);
        }

        readonly IStoreListener _listener;

        internal StandInStore(IStoreListener listener, ProductCollection products)
        {
            _listener = listener;
            this.products = products;
        }

        public ProductCollection products { get; private set; }

        public void InitiatePurchase(Product product, string payload)
        {
            bool paid = _payNext;
            _payNext = false;
            Engine.Post(() =>
            {
                if (!paid)
                {
                    _listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                    return;
                }
                // A Google Play receipt: the payload carries the purchase data with the developer payload.
                string order = "GPA." + Guid.NewGuid().ToString("N").Substring(0, 16);
                string json = "{\"orderId\":\"" + order + "\",\"productId\":\"" + product.definition.storeSpecificId + "\",\"developerPayload\":" + Quote(payload) + "}";
                // The signature is left empty, so this receipt carries no store signature, unlike
                // a real Google Play receipt.
                string inner = "{\"json\":" + Quote(json) + ",\"signature\":\"\"}";
                product.receipt = "{\"Store\":\"GooglePlay\",\"TransactionID\":\"" + order + "\",\"Payload\":" + Quote(inner) + "}";
                // The result of ProcessPurchase is ignored here, so Pending has no effect; Unity
                // would keep such a purchase pending and hand it over again later.
                _listener.ProcessPurchase(new PurchaseEventArgs(product));
            });
        }

        static string Quote(string s) { return "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\""; }

        /// <summary>
        /// This does nothing here, whereas Unity finishes the pending transaction with the store.
        /// </summary>
        public void ConfirmPendingPurchase(Product product) { }

        public T GetExtension<T>() where T : IStoreExtension { return (T)(object)this; }

        public void SetApplicationUsername(string applicationUsername) { }
        /// <summary>
        /// This reports failure at once, before it returns, with no store involved.
        /// </summary>
        public void RestoreTransactions(Action<bool> callback) { callback(false); }
        public void RegisterPurchaseDeferredListener(Action<Product> callback) { }
    }
}

namespace UnityEngine.Purchasing.Security
{
    /// <summary>
    /// This class has no members here, while Unity's validates receipts.
    /// </summary>
    public sealed class CrossPlatformValidator { }
}
