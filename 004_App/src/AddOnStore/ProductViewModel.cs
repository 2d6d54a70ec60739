using System;
using System.Collections.Generic;
using AdapterLicensing;

namespace AddOnStore
{
	/// <summary>A product as the store screen shows it: the product, its downloads and the user's vehicles it covers.</summary>
	internal class ProductViewModel
	{
		internal ProductViewModel(ProductItem item)
		{
			Item = item;
		}

		internal ProductItem Item { get; }

		internal List<DownloadProgress> Downloads { get; set; }

		internal List<string> SupportedVehicles { get; set; } = new List<string>();
	}

	/// <summary>An add-on with its products, as the store screen lists it.</summary>
	internal class ProductGroup
	{
		internal string Name { get; set; }
		internal string Description { get; set; }
		internal string Summary { get; set; }
		internal bool UsesSharedDatabase { get; set; }
		internal List<ProductViewModel> Products { get; set; }
		internal Dictionary<string, ProductViewModel> ProductsById { get; set; }
	}

	internal class ProductEventArgs : EventArgs
	{
		internal ProductEventArgs(string productId)
		{
			ProductId = productId;
		}

		internal string ProductId { get; }
	}

	internal class DownloadEventArgs : EventArgs
	{
		internal DownloadEventArgs(DownloadProgress download)
		{
			Download = download;
		}

		internal DownloadProgress Download { get; }
	}

	internal class LicenseRestoredEventArgs : EventArgs
	{
		internal LicenseRestoredEventArgs(bool succeeded, IList<SyncReport> licenses)
		{
			Succeeded = succeeded;
			Licenses = licenses;
		}

		internal bool Succeeded { get; }

		internal IList<SyncReport> Licenses { get; }
	}

	internal class PendingPurchasesEventArgs : EventArgs
	{
		internal PendingPurchasesEventArgs(List<string> productIds)
		{
			ProductIds = productIds;
		}

		internal List<string> ProductIds { get; }
	}
}
