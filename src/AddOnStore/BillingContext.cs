using System.Collections.Generic;
using System.Linq;

namespace AddOnStore
{
	/// <summary>
	/// The add-on content delivered to this device, by product id, and the keys the store was
	/// given. A product counts as purchased here once its content is installed, and its signature
	/// holds while the installed version is the one the store lists.
	/// </summary>
	internal class BillingContext
	{
		readonly Dictionary<string, InstalledFeature> installed = new Dictionary<string, InstalledFeature>();

		internal static BillingContext Current { get; } = new BillingContext();

		internal string ApplicationKey { get; set; }

		internal string LicenseKey { get; set; }

		internal ProductStore Store { get; set; }

		/// <summary>Forgets the content of products the store no longer holds a purchase or licence for.</summary>
		internal void Refresh()
		{
			lock (installed)
			{
				foreach (string productId in installed.Keys.Where(x => !Store.ContainsProduct(x) && !Store.IsFeatureOwned(x)).ToList())
					installed.Remove(productId);
			}
		}

		/// <summary>Records the content of the products as installed, at the version the store lists.</summary>
		internal void SetInstalled(IEnumerable<string> productIds)
		{
			lock (installed)
			{
				foreach (string productId in productIds)
				{
					ProductItem product = Store?.GetProduct(productId);
					installed[productId] = new InstalledFeature { Identifier = productId, Version = product?.Signature, Descriptor = product?.DisplayName };
				}
			}
		}

		internal string GetInstalledVersion(string productId) => Find(productId)?.Version;

		internal string GetInstalledDescriptor(string productId) => Find(productId)?.Descriptor;

		internal bool IsProductPurchased(string productId) => Find(productId) != null;

		internal bool VerifySignature(string productId, string signature) => Find(productId)?.Version == signature;

		InstalledFeature Find(string productId)
		{
			lock (installed)
				return productId != null && installed.TryGetValue(productId, out InstalledFeature feature) ? feature : null;
		}
	}

	/// <summary>A feature whose content is on this device, bought or licensed.</summary>
	internal class InstalledFeature
	{
		internal string Identifier { get; set; }
		internal bool IsPurchased { get; set; }
		internal string Descriptor { get; set; }
		internal string Version { get; set; }
	}
}
