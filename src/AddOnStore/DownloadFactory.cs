using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Dialogs;

namespace AddOnStore
{
	/// <summary>
	/// The store's calls to its servers: content versions and purchase verification through the
	/// store server's client, and content files fetched from their address.
	/// </summary>
	internal static class DownloadFactory
	{
		internal static global::b.BillingQueryResult QueryVersions(List<string> productIdentifiers)
		{
			return global::b.StoreClient.QueryVersions(productIdentifiers);
		}

		/// <summary>
		/// Sends the purchases for verification; null when the server can't be reached, so the
		/// purchases stay pending.
		/// </summary>
		internal static List<global::b.BillingPurchaseRecord> SubmitPurchases(List<global::b.BillingPurchase> purchases)
		{
			try
			{
				return global::b.StoreClient.VerifyPurchases(purchases);
			}
			catch (Exception e)
			{
				AppBootstrap.ErrorReporter.LogException(e);
				return null;
			}
		}

		/// <summary>
		/// Downloads the file at the address into the folder, under the given relative path or the
		/// feature identifier; the returned action cancels the download.
		/// </summary>
		internal static Action DownloadFile(string featureIdentifier, string localFileDirectory, Uri uri, Action<string, int, long, long> progressPercentageUpdater, Action<string, Exception> downloadComplete, string path)
		{
			string file = Path.Combine(localFileDirectory, path ?? featureIdentifier);
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			WebClient client = new WebClient();
			client.DownloadProgressChanged += (sender, e) => progressPercentageUpdater(featureIdentifier, e.ProgressPercentage, e.BytesReceived, e.TotalBytesToReceive);
			client.DownloadFileCompleted += (sender, e) =>
			{
				client.Dispose();
				downloadComplete(featureIdentifier, e.Cancelled ? new OperationCanceledException() : e.Error);
			};
			client.DownloadFileAsync(uri, file);
			return client.CancelAsync;
		}
	}
}
