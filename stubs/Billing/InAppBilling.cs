// Stand-in for Plugin.InAppBilling: the billing client the add-on store calls. The store answers unpaid: it sells
// only the products a test lists, holds no purchases, and a purchase attempt is not paid; only LocalStore.RecordPurchase
// (a test's own call) records one.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Plugin.InAppBilling
{
	public enum ItemType { InAppPurchase, Subscription }

	public enum PurchaseState { Purchased, Canceled, Refunded, Purchasing, Failed, Restored, Deferred, FreeTrial, PaymentPending, Unknown }

	public enum PurchaseError
	{
		BillingUnavailable, DeveloperError, ItemUnavailable, GeneralError, UserCancelled, AppStoreUnavailable, InAppPurchasesNotAllowed,
		ProductRequestFailed, RestoreFailed, ServiceUnavailable, AlreadyOwned, NotOwned, FeatureNotSupported, ServiceDisconnected, ServiceTimeout
	}

	public class InAppBillingProduct
	{
		public string ProductId { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public string LocalizedPrice { get; set; }
		public string CurrencyCode { get; set; }
		public long MicrosPrice { get; set; }
	}

	public class InAppBillingPurchase
	{
		public string Id { get; set; }
		public string ProductId { get; set; }
		public PurchaseState State { get; set; }
		public string PurchaseToken { get; set; }
		public bool? IsAcknowledged { get; set; }
		public string Payload { get; set; }
		public DateTime TransactionDateUtc { get; set; }
		public bool AutoRenewing { get; set; }
	}

	public class InAppBillingPurchaseException : Exception
	{
		public InAppBillingPurchaseException(PurchaseError error) : base(error.ToString()) { PurchaseError = error; }
		public InAppBillingPurchaseException(PurchaseError error, string message) : base(message) { PurchaseError = error; }
		public PurchaseError PurchaseError { get; }
	}

	public interface IInAppBilling : IDisposable
	{
		Task<bool> ConnectAsync(bool enablePendingPurchases = true);
		Task DisconnectAsync();
		Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds);
		Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType);
		Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string obfuscatedAccountId = null, string obfuscatedProfileId = null);
		Task<IEnumerable<(string Id, bool Success)>> FinalizePurchaseAsync(params string[] transactionIdentifier);
	}

	public static class CrossInAppBilling
	{
		public static IInAppBilling Current { get; } = new LocalStore();
	}

	public sealed class LocalStore : IInAppBilling
	{
		static readonly object gate = new object();
		static readonly Dictionary<string, InAppBillingProduct> catalog = new Dictionary<string, InAppBillingProduct>();
		static readonly List<InAppBillingPurchase> purchases = new List<InAppBillingPurchase>();
		bool connected;

		// A test's own calls: what the store sells, and a purchase it records as paid.
		public static void ListProduct(InAppBillingProduct product) { lock (gate) catalog[product.ProductId] = product; }
		public static InAppBillingPurchase RecordPurchase(string productId)
		{
			var purchase = new InAppBillingPurchase
			{
				Id = Guid.NewGuid().ToString("N"), ProductId = productId, State = PurchaseState.Purchased, PurchaseToken = Guid.NewGuid().ToString("N"),
				IsAcknowledged = false, TransactionDateUtc = DateTime.UtcNow
			};
			lock (gate) purchases.Add(purchase);
			return purchase;
		}
		public static void Reset() { lock (gate) { catalog.Clear(); purchases.Clear(); } }

		/// <summary>
		/// Always true here; the plugin reports whether the store connected.
		/// </summary>
		public Task<bool> ConnectAsync(bool enablePendingPurchases = true) { connected = true; return Task.FromResult(true); }
		public Task DisconnectAsync() { connected = false; return Task.CompletedTask; }

		void EnsureConnected()
		{
			if (!connected) throw new InAppBillingPurchaseException(PurchaseError.ServiceDisconnected);
		}

		public Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds)
		{
			EnsureConnected();
			// The item type is ignored here: listed products of both types come back, unlike the
			// plugin, which asks for the given type only.
			lock (gate) return Task.FromResult<IEnumerable<InAppBillingProduct>>(productIds.Where(catalog.ContainsKey).Select(id => catalog[id]).ToList());
		}

		public Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType)
		{
			EnsureConnected();
			// Every recorded purchase comes back whatever the item type; the plugin lists only
			// purchases of the type asked for.
			lock (gate) return Task.FromResult<IEnumerable<InAppBillingPurchase>>(purchases.ToList());
		}

		// Nobody pays here: a purchase of a listed product ends unpaid, as if the buyer backed out.
		public Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string obfuscatedAccountId = null, string obfuscatedProfileId = null)
		{
			EnsureConnected();
			lock (gate)
			{
				if (purchases.Any(p => p.ProductId == productId && p.State == PurchaseState.Purchased)) throw new InAppBillingPurchaseException(PurchaseError.AlreadyOwned);
				if (!catalog.ContainsKey(productId)) throw new InAppBillingPurchaseException(PurchaseError.ItemUnavailable);
			}
			throw new InAppBillingPurchaseException(PurchaseError.UserCancelled);
		}

		public Task<IEnumerable<(string Id, bool Success)>> FinalizePurchaseAsync(params string[] transactionIdentifier)
		{
			EnsureConnected();
			var results = new List<(string, bool)>();
			lock (gate)
				foreach (var token in transactionIdentifier)
				{
					var p = purchases.FirstOrDefault(x => x.PurchaseToken == token);
					if (p != null) p.IsAcknowledged = true;
					results.Add((token, p != null));
				}
			return Task.FromResult<IEnumerable<(string Id, bool Success)>>(results);
		}

		public void Dispose() { }
	}
}
