using System.Collections.Generic;
using System.Threading.Tasks;
using AdapterLicensing;

namespace AddOnStore
{
	/// <summary>
	/// Where the store gets the adapter licences: which registered adapters may hold add-ons, what
	/// they hold, and requests for more; it also downloads a licensed feature's content.
	/// </summary>
	internal interface ILicensingProvider : IFeatureDownloader
	{
		Task<bool> RestoreAllLicensesAsync();

		IList<SyncReport> GetEligibleAdapterLicenseInformation();

		Task<global::d.C> RequestLicenseFeatureAsync(string serialNumber, string featureIdentifier);

		bool AnyNonEligibleRegisteredAdapters();

		bool AnyNonEligibleConnectedNotRegisteredAdapters();
	}

	/// <summary>Where the app was installed from, sent with each purchase for verification.</summary>
	internal static class InstallSource
	{
		internal static string GetCurrent()
		{
			Android.Content.Context context = WelmeBex.Mobile.Applications.StaticApplication.Context;
			return context.PackageManager.GetInstallerPackageName(context.PackageName);
		}
	}
}
