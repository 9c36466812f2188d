// Stand-in for Unity IAP (`UnityEngine.Purchasing`, the store's billing). Initialising gives the
// listener a controller holding the products the game configured, all available; every purchase
// it is asked for goes unpaid (OnPurchaseFailed with PaymentDeclined); restoring finds nothing.
// Nothing here ever calls ProcessPurchase: only a test's own call may deliver a purchase, with a
// PurchaseEventArgs built from a Product it builds.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable }
	public enum PurchaseProcessingResult { Complete }
	public enum PurchaseFailureReason { ProductUnavailable, PaymentDeclined }
	public enum InitializationFailureReason { NoProductsAvailable }

	public class ProductDefinition
	{
		public string id { get; private set; }
		public string storeSpecificId { get; private set; }
		public ProductDefinition(string id, ProductType type) { this.id = id; storeSpecificId = id; }
	}

	public class Product
	{
		public ProductDefinition definition { get; private set; }
		public bool availableToPurchase { get; private set; }
		public Product(ProductDefinition definition, bool availableToPurchase) { this.definition = definition; this.availableToPurchase = availableToPurchase; }
		public Product(string id, ProductType type) : this(new ProductDefinition(id, type), true) { }
	}

	public class ProductCollection
	{
		readonly List<Product> products;
		internal ProductCollection(IEnumerable<Product> products) { this.products = products.ToList(); }
		public Product WithID(string id) { return products.FirstOrDefault(p => p.definition.id == id); }
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; private set; }
		public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
	}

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
		void InitiatePurchase(Product product);
	}

	public interface IStoreExtension { }

	public interface IAppleExtensions : IStoreExtension
	{
		void RestoreTransactions(Action<bool> callback);
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>() where T : IStoreExtension;
	}

	public interface IPurchasingModule { }

	public class StandardPurchasingModule : IPurchasingModule
	{
		static readonly StandardPurchasingModule instance = new StandardPurchasingModule();
		StandardPurchasingModule() { }
		public static StandardPurchasingModule Instance() { return instance; }
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> products = new List<ProductDefinition>();
		ConfigurationBuilder() { }
		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder(); }
		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			products.Add(new ProductDefinition(id, type));
			return this;
		}
	}

	public static class UnityPurchasing
	{
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			if (builder.products.Count == 0) { listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable); return; }
			Store store = new Store(listener, builder.products.Select(d => new Product(d, true)));
			listener.OnInitialized(store, store);
		}
	}

	class Store : IStoreController, IExtensionProvider, IAppleExtensions
	{
		readonly IStoreListener listener;
		public ProductCollection products { get; private set; }
		public Store(IStoreListener listener, IEnumerable<Product> products) { this.listener = listener; this.products = new ProductCollection(products); }

		public void InitiatePurchase(Product product)
		{
			if (product == null) { Debug.LogWarning("Trying to purchase null Product"); return; }
			if (!product.availableToPurchase || products.WithID(product.definition.id) == null)
			{
				listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable);
				return;
			}
			listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
		}

		public T GetExtension<T>() where T : IStoreExtension { return this is T ? (T)(object)this : default(T); }

		public void RestoreTransactions(Action<bool> callback) { if (callback != null) callback(true); }
	}
}
