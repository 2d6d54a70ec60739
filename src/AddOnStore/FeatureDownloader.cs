using System;
using App;

namespace AddOnStore
{
	internal class FeatureDownloader : IFeatureDownloader
	{
		static readonly string _dbx_featureFileName = StringTable.TextAt38436Len120();
		/// <summary>
		/// This is a lazily created singleton with no locking, so two threads calling Instance at
		/// the same time could each create an instance.
		/// </summary>
		static FeatureDownloader _ctx = null;
		internal static FeatureDownloader Instance {
			get {
				if (_ctx == null) {
					_ctx = new FeatureDownloader();
				}
				return _ctx;
			}
		}

		FeatureDownloader() {
		}

		/// <summary>
		/// Download feature file
		/// </summary>
		/// <param name="featureIdentifier">Feature identifier</param>
		/// <param name="localFileDirectory">Directory where the cloud file will be downloaded</param>
		/// <param name="progressPercentageUpdater">Download percent updater</param>
		/// <param name="downloadComplete">Download complete callback</param>
		/// <returns>Cancel delegate</returns>
		public Action DownloadFeature(string featureIdentifier, string localFileDirectory, Action<string, int, long, long> progressPercentageUpdater, Action<string, Exception> downloadComplete) {
			// A fresh Guid on every call makes both the local path and the URI unique, so repeated
			// downloads of one feature never collide.
			Guid guid = Guid.NewGuid();
			string path = string.Format(StringTable.TextAt39246Len30(), featureIdentifier, guid);
			// The format string gets the feature identifier as {0} and the guid as {1}. An invalid
			// result throws UriFormatException before any download starts.
			Uri uri = new Uri(string.Format(_dbx_featureFileName, featureIdentifier, guid));
			return DownloadFactory.DownloadFile(featureIdentifier, localFileDirectory, uri, progressPercentageUpdater, downloadComplete, path);
		}
	}
}
