// Stand-in for the store server's client library (namespace b): content versions and purchase verification,
// answered on this machine. No add-on content is published here, so no version is listed; a purchase verifies
// only if the billing stand-in recorded it as bought, with the same product and token.
using System.Collections.Generic;
using System.Linq;
using Plugin.InAppBilling;

namespace b
{
	/// <summary>A store purchase sent for verification.</summary>
	public class BillingPurchase
	{
		string orderReference, payload, packageName, productId, purchaseToken, country, purchaseSource;

		public void SetOrderReference(string value) => orderReference = value;
		public void SetPayload(string value) => payload = value;
		public void SetPackageName(string value) => packageName = value;
		public void SetProductId(string value) => productId = value;
		public void SetPurchaseToken(string value) => purchaseToken = value;
		public void SetCountry(string value) => country = value;
		public void SetPurchaseSource(string value) => purchaseSource = value;

		public string GetPackageName() => packageName;
		public string GetProductId() => productId;
		public string GetPurchaseToken() => purchaseToken;
	}

	/// <summary>The server's verdict on one purchase.</summary>
	public class BillingPurchaseRecord
	{
		readonly string productId, purchaseToken, packageName;
		readonly bool valid;

		public BillingPurchaseRecord(string productId, string purchaseToken, string packageName, bool valid)
		{
			this.productId = productId;
			this.purchaseToken = purchaseToken;
			this.packageName = packageName;
			this.valid = valid;
		}

		public string GetProductId() => productId;
		public string GetPurchaseToken() => purchaseToken;
		public string GetPackageName() => packageName;
		public bool IsValid() => valid;
	}

	/// <summary>The content version the server lists for a product.</summary>
	public class BillingVersion
	{
		readonly string productId, version;

		public BillingVersion(string productId, string version)
		{
			this.productId = productId;
			this.version = version;
		}

		public string GetProductId() => productId;
		public string GetVersion() => version;
	}

	public class BillingQueryResult
	{
		readonly List<BillingVersion> items;

		public BillingQueryResult(List<BillingVersion> items)
		{
			this.items = items;
		}

		public IList<BillingVersion> GetItems() => items;
	}

	/// <summary>The store server.</summary>
	public static class StoreClient
	{
		/// <summary>The content versions of the products: no content is published on this machine.</summary>
		public static BillingQueryResult QueryVersions(IList<string> productIds)
		{
			return new BillingQueryResult(new List<BillingVersion>());
		}

		/// <summary>Verifies each purchase against what the billing store recorded as bought.</summary>
		public static List<BillingPurchaseRecord> VerifyPurchases(IList<BillingPurchase> purchases)
		{
			var store = new LocalStore();
			store.ConnectAsync().Wait();
			var bought = store.GetPurchasesAsync(ItemType.InAppPurchase).Result.Where(p => p.State == PurchaseState.Purchased).ToList();
			store.DisconnectAsync().Wait();
			return purchases.Select(p => new BillingPurchaseRecord(p.GetProductId(), p.GetPurchaseToken(), p.GetPackageName(),
				bought.Any(x => x.ProductId == p.GetProductId() && x.PurchaseToken == p.GetPurchaseToken()))).ToList();
		}
	}
}
