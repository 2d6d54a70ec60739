/*
 * Starts a feature download for a purchase operation, giving the shared downloader progress and
 * completion callbacks and keeping the cancel delegate it returns.
 */
using System;
using __n4d7b3ef7300acf70c892d832;

namespace AddOnStore
{
	internal class DownloadOperation : PurchaseOperation
	{
		public DownloadOperation(BillingService statusLog, System.Collections.Generic.List<string> productIdentifiers, DownloadUpdatesHandler downloadUpdatesHandler) : base(statusLog, productIdentifiers, downloadUpdatesHandler) {
		}

		internal void BeginDownload(string cachedLanguageSettings, string relativeUpdatedSettingsFilePath, string baseFilePathOfCachedReleaseNotesAXML) {
			// Calls made while a download is running or after it has completed do nothing, so an
			// active or finished download is not started again.
			if (base.State != OperationState.Downloading && base.State != OperationState.Completed) {
				string assetFileName = ProductStore.RemoveProductPrefix(cachedLanguageSettings);
				base.State = OperationState.Downloading;
				this.CancelDownload = FeatureDownloader.Instance.DownloadFeature(assetFileName, relativeUpdatedSettingsFilePath, new Action<string, int, long, long>(OnDownloadProgress), new Action<string, Exception>(OnDownloadCompleted));
				ErrorMessage = string.Empty;
				this.UpdatesHandler.OnDownloadStarted(this);
			}
		}
	}
}
