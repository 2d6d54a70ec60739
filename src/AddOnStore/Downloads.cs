using System;
using System.Collections.Generic;
using Dialogs;
using __n4d7b3ef7300acf70c892d832;

namespace AddOnStore
{
	internal enum OperationState
	{
		NotStarted,
		Queued,
		Running,
		Downloading,
		Completed,
		Failed,
		Cancelled
	}

	/// <summary>
	/// Fetches an add-on's content file into a folder, reporting progress and the end (with its
	/// error, if any); the returned action cancels the download.
	/// </summary>
	internal interface IFeatureDownloader
	{
		Action DownloadFeature(string featureIdentifier, string localFileDirectory, Action<string, int, long, long> progressPercentageUpdater, Action<string, Exception> downloadComplete);
	}

	/// <summary>Told when a download starts and each time it moves on.</summary>
	internal interface DownloadUpdatesHandler
	{
		void OnDownloadStarted(DownloadProgress downloadProgress);

		void OnDownloadUpdated(DownloadProgress downloadProgress);
	}

	internal interface IDownloadObserver
	{
	}

	/// <summary>
	/// A content download the store shows for one or more products.
	/// </summary>
	internal abstract class DownloadProgress
	{
		internal DownloadProgress(List<string> productIdentifiers)
		{
			ProductIdentifiers = productIdentifiers;
		}

		internal List<string> ProductIdentifiers { get; }

		internal OperationState State { get; set; }

		internal int Percentage { get; set; }

		internal string ErrorMessage { get; set; }

		internal abstract void StopDownload();
	}

	/// <summary>
	/// A download run through a downloader: follows its progress and end, and tells the handler.
	/// </summary>
	internal abstract class PurchaseOperation : DownloadProgress
	{
		protected readonly BillingService StatusLog;

		protected PurchaseOperation(BillingService statusLog, List<string> productIdentifiers, DownloadUpdatesHandler downloadUpdatesHandler) : base(productIdentifiers)
		{
			StatusLog = statusLog;
			UpdatesHandler = downloadUpdatesHandler;
		}

		internal DownloadUpdatesHandler UpdatesHandler { get; }

		/// <summary>Cancels the running download; set when it starts.</summary>
		internal Action CancelDownload { get; set; }

		internal override void StopDownload()
		{
			if (State == OperationState.Running || State == OperationState.Downloading || State == OperationState.NotStarted)
			{
				State = OperationState.Cancelled;
				CancelDownload?.Invoke();
				UpdatesHandler.OnDownloadUpdated(this);
			}
		}

		protected void OnDownloadProgress(string featureIdentifier, int percentage, long bytesReceived, long totalBytes)
		{
			Percentage = percentage;
			UpdatesHandler.OnDownloadUpdated(this);
		}

		protected void OnDownloadCompleted(string featureIdentifier, Exception error)
		{
			if (State != OperationState.Cancelled)
			{
				State = error == null ? OperationState.Completed : OperationState.Failed;
				ErrorMessage = error?.Message ?? string.Empty;
				if (error != null)
					StatusLog.LogException(error);
				else
					BillingContext.Current.SetInstalled(ProductIdentifiers);
			}
			UpdatesHandler.OnDownloadUpdated(this);
		}
	}

	/// <summary>
	/// A download of a feature's content through the given downloader: the store's own content
	/// server, or the licence server for a licensed feature.
	/// </summary>
	internal class FeatureDownload : PurchaseOperation
	{
		readonly IFeatureDownloader downloader;

		internal FeatureDownload(BillingService statusLog, List<string> productIdentifiers, DownloadUpdatesHandler downloadUpdatesHandler, IFeatureDownloader downloader)
			: base(statusLog, productIdentifiers, downloadUpdatesHandler)
		{
			this.downloader = downloader;
		}

		/// <summary>
		/// A downloader that can't start (no licence record, an address that is not a URI) ends
		/// the download as failed.
		/// </summary>
		internal void Start(string productIdentifier)
		{
			State = OperationState.Running;
			ErrorMessage = string.Empty;
			UpdatesHandler.OnDownloadStarted(this);
			try
			{
				CancelDownload = downloader.DownloadFeature(ProductStore.RemoveProductPrefix(productIdentifier), AppBootstrap.DatabaseDirectory, OnDownloadProgress, OnDownloadCompleted);
			}
			catch (Exception e)
			{
				OnDownloadCompleted(productIdentifier, e);
			}
		}
	}
}
