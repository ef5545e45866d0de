// Stand-in for Unity IAP (UnityEngine.Purchasing): not the real Unity IAP. A store of its own:
// it answers a frame later, as a store does, prices each product from the price list that the
// project ships (Resources "amazon.sdktester", by the product's Amazon id) and answers every
// purchase unpaid unless a test sets Pays. RestoreTransactions hands back the non-consumables paid
// for in this run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace UnityEngine.Purchasing
{
    /// <summary>
    /// Imitates Unity IAP's store flow with an in-process store that answers through a runner
    /// object on the next frame. Unity IAP's enums hold more values than these trimmed ones, for
    /// example further purchase failure reasons and a Pending processing result.
    /// </summary>
    public enum ProductType { Consumable, NonConsumable }
    public enum PurchaseProcessingResult { Complete }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
    public enum PurchaseFailureReason { PaymentDeclined }
    public enum FakeStoreUIMode { StandardUser }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product item, PurchaseFailureReason r);
        void OnInitializeFailed(InitializationFailureReason error);
    }
    public interface IStoreController { ProductCollection products { get; } void InitiatePurchase(Product product); }
    public interface IStoreExtension { }
    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
        void RegisterPurchaseDeferredListener(Action<Product> callback);
    }
    public interface IExtensionProvider { T GetExtension<T>() where T : IStoreExtension; }
    public interface IStoreConfiguration { }
    public interface IGooglePlayConfiguration : IStoreConfiguration { void SetPublicKey(string key); }

    public static class GooglePlay { public const string Name = "GooglePlay"; }
    public static class AppleAppStore { public const string Name = "AppleAppStore"; }
    public static class WinRT { public const string Name = "WinRT"; }
    public static class AmazonApps { public const string Name = "AmazonApps"; }
    public static class MacAppStore { public const string Name = "MacAppStore"; }

    public class StandardPurchasingModule
    {
        public FakeStoreUIMode useFakeStoreUIMode;
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    /// <summary>A product's ids in each store, by store name.</summary>
    public class IDs : IEnumerable<KeyValuePair<string, string>>
    {
        internal readonly Dictionary<string, string> ids = new Dictionary<string, string>();
        public void Add(string id, params string[] stores) { foreach (string store in stores) ids[store] = id; }
        public IEnumerator<KeyValuePair<string, string>> GetEnumerator() { return ids.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ConfigurationBuilder : IGooglePlayConfiguration
    {
        internal readonly List<Product> products = new List<Product>();
        public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }
        public T Configure<T>() where T : IStoreConfiguration { return (T)(IStoreConfiguration)this; }
        public void SetPublicKey(string key) { }
        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            // Every product takes its Amazon id as its store-specific id, whatever the platform,
            // or its own id when it has none; Unity IAP takes the id of the store the app runs on.
            products.Add(new Product { definition = new ProductDefinition { id = id, storeSpecificId = storeIDs.ids.TryGetValue(AmazonApps.Name, out string amazon) ? amazon : id, type = type } });
            return this;
        }
    }

    public class ProductDefinition { public string id; public string storeSpecificId; public ProductType type; }
    public class ProductMetadata { public string localizedPriceString; }
    public class Product { public ProductDefinition definition; public ProductMetadata metadata; public string receipt; }
    public class PurchaseEventArgs { public Product purchasedProduct; }

    public class ProductCollection
    {
        public Product[] all { get; internal set; }
        public Product WithID(string id) { return all.FirstOrDefault(p => p.definition.id == id); }
    }

    public static class UnityPurchasing
    {
        /// <summary>Set only by a test: the store then takes the payment for every purchase.</summary>
        public static bool Pays;
        static readonly HashSet<string> owned = new HashSet<string>();

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new Store { listener = listener, products = new ProductCollection { all = builder.products.ToArray() } };
            Later(() =>
            {
                if (store.products.all.Length == 0) { listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable); return; }
                JsonElement prices = JsonDocument.Parse(Resources.Load<TextAsset>("amazon.sdktester").text).RootElement;
                foreach (Product p in store.products.all)
                    p.metadata = new ProductMetadata { localizedPriceString = prices.TryGetProperty(p.definition.storeSpecificId, out JsonElement item) ? "$" + item.GetProperty("price").GetString() : "" };
                listener.OnInitialized(store, store);
            });
        }

        static PurchaseStoreRunner runner;
        internal static void Later(Action answer)
        {
            if (runner == null)
            {
                var holder = new GameObject("~UnityPurchasing");
                runner = holder.AddComponent<PurchaseStoreRunner>();
                Object.DontDestroyOnLoad(holder);
            }
            runner.answers.Add(answer);
        }

        class Store : IStoreController, IExtensionProvider, IAppleExtensions
        {
            internal IStoreListener listener;
            public ProductCollection products { get; internal set; }
            public T GetExtension<T>() where T : IStoreExtension { return (T)(IStoreExtension)this; }
            public void RegisterPurchaseDeferredListener(Action<Product> callback) { } // this store never defers

            public void InitiatePurchase(Product product)
            {
                bool paid = Pays;
                Later(() =>
                {
                    if (!paid) { listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined); return; }
                    if (product.definition.type == ProductType.NonConsumable) owned.Add(product.definition.id);
                    // The receipt carries only Store and TransactionID, without the Payload that
                    // Unity IAP's receipts have, so code that reads the payload finds none.
                    product.receipt = "{\"Store\":\"fake\",\"TransactionID\":\"" + Guid.NewGuid().ToString("N") + "\"}";
                    listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
                });
            }

            public void RestoreTransactions(Action<bool> callback)
            {
                Later(() =>
                {
                    foreach (Product p in products.all.Where(p => owned.Contains(p.definition.id)))
                        listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = p });
                    callback(true);
                });
            }
        }
    }

    /// <summary>The hidden object that gives the store's answers on the next frame.</summary>
    public class PurchaseStoreRunner : MonoBehaviour
    {
        internal readonly List<Action> answers = new List<Action>();
        void Update()
        {
            Action[] now = answers.ToArray();
            answers.Clear();
            foreach (Action a in now) a();
        }
    }
}
