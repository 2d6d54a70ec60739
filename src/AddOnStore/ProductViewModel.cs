using System;
using System.Collections.Generic;
using System.Linq;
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

		/// <summary>The percentage of the running (else the last) download; 0 without one.</summary>
		internal float Progress => CurrentDownload?.Percentage ?? 0;

		/// <summary>How far the download is, or why it failed.</summary>
		internal string FormattedDownloadStatusString
		{
			get
			{
				DownloadProgress download = CurrentDownload;
				if (download == null)
					return string.Empty;
				return download.State == OperationState.Failed ? download.ErrorMessage : download.Percentage + "%";
			}
		}

		DownloadProgress CurrentDownload => Downloads?.FirstOrDefault(x => x.State == OperationState.Running || x.State == OperationState.Downloading) ?? Downloads?.LastOrDefault();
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

		/// <summary>How many of the user's vehicles the group's products cover.</summary>
		internal int SupportedVehicleCount => Products.SelectMany(x => x.SupportedVehicles ?? new List<string>()).Distinct().Count();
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
