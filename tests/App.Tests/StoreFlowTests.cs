using System;
using System.IO;
using System.Threading;
using AddOnStore;
using AdapterLicensing;
using Android.Host;
using Dialogs;
using Plugin.InAppBilling;
using Reports;
using Xunit;

namespace App.Tests
{
	/// <summary>
	/// The store and the adapter licences behind their checks, in the started app. A purchase is
	/// recorded only through the billing stand-in's own test call.
	/// </summary>
	public class StoreFlowTests : IDisposable
	{
		readonly AppDriver app;

		public StoreFlowTests()
		{
			LocalStore.Reset();
			app = AppDriver.Start(typeof(AppBootstrap).Assembly, null);
		}

		public void Dispose() => app.Dispose();

		static string Product(string feature) => StringTable.TextAt43400Len36() + "." + feature;

		ProductStore NewStore()
		{
			var store = new ProductStore(AppBootstrap.Profile, AppBootstrap.AppKey, AppBootstrap.SecondaryKey, Path.Combine(app.DataDir, "purchases.db"));
			store.Initialize();
			return store;
		}

		static ProductStore Synced(ProductStore store)
		{
			store.ReconnectBilling();
			SpinWait.SpinUntil(() => store.IsInitialized, 10000);
			Assert.True(store.IsInitialized);
			return store;
		}

		[Fact]
		public void TheStoreReportsUnpaid()
		{
			ProductStore store = Synced(NewStore());
			Assert.False(store.HasProducts);
			Assert.False(AppBootstrap.Collectors.GetLicenseStatus(AddOnStore.h.bv(2015)).IsValid());
		}

		[Fact]
		public void ARecordedPurchaseIsVerifiedAndOwned()
		{
			string product = Product("feature.2015");
			LocalStore.RecordPurchase(product);
			Assert.True(Synced(NewStore()).ContainsProduct(product));
			Assert.True(NewStore().ContainsProduct(product));
		}

		[Fact]
		public void APurchaseTheBillingStoreNoLongerHoldsIsDropped()
		{
			string product = Product("feature.2015");
			LocalStore.RecordPurchase(product);
			Synced(NewStore());
			LocalStore.Reset();
			Assert.False(Synced(NewStore()).ContainsProduct(product));
		}

		[Fact]
		public void APurchaseRequestIsRefusedWithoutAnAdapterLicence()
		{
			ProductStore store = NewStore();
			ItemEventArgs message = null;
			store.PurchaseMessageRaised += (sender, e) => message = e;
			store.RequestAddOnPurchase(Product("feature.2015"));
			Assert.False(message.Enabled);
			Assert.False(store.ContainsProduct(Product("feature.2015")));
		}

		[Fact]
		public void TheLicenceServerRefuses()
		{
			LicenseManager licences = AppBootstrap.Resources;
			Assert.False(licences.GetLicenseStatus("feature").IsValid());
			Assert.False(licences.RequestLicenseFeatureAsync("SERIAL1234", "feature").Result.Success);
			Assert.False(licences.RestoreAllLicensesAsync().Result);
			Assert.Throws<InvalidOperationException>(() => licences.DownloadFeature("feature", app.DataDir, (a, b, c, d) => { }, (a, e) => { }));
		}

		[Fact]
		public void AnAdapterRegistrationIsStoredAndLoaded()
		{
			using (var db = new DeviceDatabase2(AppBootstrap.DatabaseDirectory))
			{
				db.Open();
				db.SaveRecord(new AdapterRecord { DisplayName = "MX", SerialNumber = "SN1", HostAddress = "00:11" });
			}

			AdapterRecord adapter;
			using (var db = new DeviceDatabase2(AppBootstrap.DatabaseDirectory))
			{
				db.Open();
				adapter = db.GetRegistrationAdapter();
				Assert.False(db.IsAdapterEnabled("SN1"));
			}

			var user = new UserRecord { Name = "Ann", Email = "Lee", Company = "ann@example.org", Score = adapter.Id };
			Assert.True(RemoteUploader.TryReport(adapter, user, "os", "host", true));
			using (var db = new DeviceDatabase2(AppBootstrap.DatabaseDirectory))
			{
				db.Open();
				Assert.True(db.IsAdapterEnabled("SN1"));
				Assert.Null(db.GetRegistrationAdapter());
				Assert.Equal("ann@example.org", db.GetUser(db.FindAdapter("SN1")).Company);
			}
		}

		[Fact]
		public void AConnectedAdapterIsRegisteredWithTheServerOnce()
		{
			var adapter = new DeviceInformation(HardwareKind.OBDLinkMX, "MX", "SN2", "00:11");
			Assert.True(DeviceFileStore.SendDevice(AppBootstrap.DatabaseDirectory, adapter, true).IsSuccessful);
			Assert.Equal(1, DeviceFileStore.SendDevice(AppBootstrap.DatabaseDirectory, adapter, true).AttemptCount);
			Assert.True(DeviceFileStore.Nj(AppBootstrap.DatabaseDirectory, "SN2"));

			var nameless = new DeviceInformation(HardwareKind.OBDLinkMX, "MX", "", "00:12");
			SessionRecord refused = DeviceFileStore.SendDevice(AppBootstrap.DatabaseDirectory, nameless, true);
			Assert.False(refused.IsSuccessful);
			Assert.Equal(1, refused.DurationMs);
		}

		[Fact]
		public void TheFirmwareCatalogFindsNoUpdateWithoutAManifest()
		{
			var adapter = new DeviceInformation(HardwareKind.OBDLinkMX, "MX", "SN4", "00:11");
			DeviceRecord device = DeviceDatabase.CreateDeviceFromRecord(AppBootstrap.DatabaseDirectory, adapter);
			Assert.Equal("SN4", DeviceDatabase.nF(AppBootstrap.DatabaseDirectory, "SN4").SerialNumber);
			Assert.Null(UpdateCatalog.FindRequiredItem(AppBootstrap.DataFolder, device));
			Assert.False(UpdateCatalog.SyncDevices(AppBootstrap.DataFolder, "SN4"));
		}
	}
}
