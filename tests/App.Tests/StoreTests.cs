using System;
using System.IO;
using System.Linq;
using System.Threading;
using AdapterLicensing;
using AddOnStore;
using Android.Host;
using Dialogs;
using Plugin.InAppBilling;
using Reports;
using Xunit;

namespace App.Tests
{
	public class StoreTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for every test, so each test gets its own folder and
		/// database file.
		/// </summary>
		readonly string folder = Path.Combine(Path.GetTempPath(), "store-tests-" + Guid.NewGuid().ToString("N"));

		public void Dispose()
		{
			// Delete throws on a missing folder, and a test may never have written one. The delete
			// is recursive so that the database file goes with it.
			if (Directory.Exists(folder))
				Directory.Delete(folder, true);
		}

		/// <summary>
		/// Each call opens a new store on the same file. A second call therefore reads only what an
		/// earlier store persisted.
		/// </summary>
		PurchaseStore OpenPurchases()
		{
			var store = new PurchaseStore(Path.Combine(folder, "purchases.db"));
			store.Initialize();
			return store;
		}

		static VerifiedPurchase Verdict(string product, string token, bool valid) =>
			new VerifiedPurchase { ProductIdentifier = product, PurchaseToken = token, PackageName = "app", IsValid = valid };

		[Fact]
		public void AValidVerdictIsKeptAsAnOwnedPurchase()
		{
			// Saving and loading go through separate store objects, so the assertion covers what
			// reached the file.
			OpenPurchases().SaveAll(new[] { Verdict("addon.one", "t1", true) }.ToList());

			VerifiedPurchase owned = Assert.Single(OpenPurchases().LoadAll());
			Assert.Equal("addon.one", owned.ProductIdentifier);
			Assert.True(owned.IsVerificationCurrent);
		}

		[Fact]
		public void AnInvalidVerdictReplacesTheOwnedPurchaseAndCountsAFailure()
		{
			PurchaseStore store = OpenPurchases();
			store.SaveAll(new[] { Verdict("addon.one", "t1", true) }.ToList());
			// The first-verified date is captured here so it can be compared after the failing
			// verdict is saved.
			DateTime first = store.GetPersisted().Single().FirstVerifiedDate;

			// Same product and token, but now judged invalid.
			store.SaveAll(new[] { Verdict("addon.one", "t1", false) }.ToList());

			// LoadAll hides the purchase while GetPersisted still returns it. The invalid verdict
			// updates the stored row instead of deleting it: the counter goes to one and the
			// first-verified date is unchanged.
			Assert.Empty(store.LoadAll());
			VerifiedPurchase kept = Assert.Single(store.GetPersisted());
			Assert.Equal(1, kept.VerifyFailedCounter);
			Assert.Equal(first, kept.FirstVerifiedDate);
		}

		[Fact]
		public void VerificationsExpire()
		{
			// A valid purchase last verified 40 days ago is no longer current. A failing one is
			// still current at one failure and lapsed at three, so the cut-off lies between these
			// values.
			DateTime old = DateTime.UtcNow.AddDays(-40);
			Assert.False(new VerifiedPurchase { IsValid = true, FirstVerifiedDate = old, LastVerifiedDate = old }.IsVerificationCurrent);
			Assert.False(new VerifiedPurchase { IsValid = false, FirstVerifiedDate = DateTime.UtcNow, VerifyFailedCounter = 3 }.IsVerificationCurrent);
			Assert.True(new VerifiedPurchase { IsValid = false, FirstVerifiedDate = DateTime.UtcNow, VerifyFailedCounter = 1 }.IsVerificationCurrent);
		}
	}

	/// <summary>
	/// The store and the adapter licences behind their checks, in the started app. A purchase is
	/// recorded only through the billing stand-in's own test call.
	/// </summary>
	[Collection("host")]
	public class StoreFlowTests : IDisposable
	{
		readonly AppDriver app;

		/// <summary>
		/// Tests in the "host" collection run one at a time. That lets the shared LocalStore and
		/// the started app be reset per test.
		/// </summary>
		public StoreFlowTests()
		{
			// Reset comes before start, so no purchase recorded by an earlier test is seen by this
			// test's billing sync.
			LocalStore.Reset();
			app = AppDriver.Start(typeof(AppBootstrap).Assembly, null);
		}

		public void Dispose() => app.Dispose();

		/// <summary>
		/// Product ids are the string table's prefix and the feature, joined by a dot.
		/// </summary>
		static string Product(string feature) => StringTable.TextAt43400Len36() + "." + feature;

		ProductStore NewStore()
		{
			// The path lies in the app's data directory, so every NewStore call in one test opens
			// the same purchase file.
			var store = new ProductStore(AppBootstrap.Profile, AppBootstrap.AppKey, AppBootstrap.SecondaryKey, Path.Combine(app.DataDir, "purchases.db"));
			store.Initialize();
			return store;
		}

		static ProductStore Synced(ProductStore store)
		{
			// The sync completes later. The wait is capped at 10 s, and the assert turns a timeout
			// into a failure instead of going on with an unsynced store.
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
			// This second store is never synced, so ownership must come from what the synced store
			// persisted.
			Assert.True(NewStore().ContainsProduct(product));
		}

		[Fact]
		public void APurchaseTheBillingStoreNoLongerHoldsIsDropped()
		{
			string product = Product("feature.2015");
			LocalStore.RecordPurchase(product);
			Synced(NewStore());
			// Billing is emptied after the purchase was persisted locally. The next sync must drop
			// it.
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
			// If the event is never raised, message stays null and this line throws, which also
			// fails the test.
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
			// Each database is opened and disposed separately, so later reads come from storage
			// rather than from an open instance.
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
				// A saved adapter is not enabled until it has been reported.
				Assert.False(db.IsAdapterEnabled("SN1"));
			}

			var user = new UserRecord { Name = "Ann", Email = "Lee", Company = "ann@example.org", Score = adapter.Id };
			// A successful report enables the adapter and stops it from being the one awaiting
			// registration.
			Assert.True(RemoteUploader.TryReport(adapter, user, "os", "host", true));
			using (var db = new DeviceDatabase2(AppBootstrap.DatabaseDirectory))
			{
				db.Open();
				Assert.True(db.IsAdapterEnabled("SN1"));
				// The null-conditional covers the case where no adapter is awaiting registration
				// at all.
				Assert.NotEqual("SN1", db.GetRegistrationAdapter()?.SerialNumber);
				Assert.Equal("ann@example.org", db.GetUser(db.FindAdapter("SN1")).Company);
			}
		}

		[Fact]
		public void AConnectedAdapterIsRegisteredWithTheServerOnce()
		{
			var adapter = new DeviceInformation(HardwareKind.OBDLinkMX, "MX", "SN2", "00:11");
			Assert.True(DeviceFileStore.SendDevice(AppBootstrap.DatabaseDirectory, adapter, true).IsSuccessful);
			// A repeat send of the same adapter reports a single attempt, so registration happens
			// once.
			Assert.Equal(1, DeviceFileStore.SendDevice(AppBootstrap.DatabaseDirectory, adapter, true).AttemptCount);
			Assert.True(DeviceFileStore.Nj(AppBootstrap.DatabaseDirectory, "SN2"));

			// An adapter with an empty serial number is refused.
			var nameless = new DeviceInformation(HardwareKind.OBDLinkMX, "MX", "", "00:12");
			SessionRecord refused = DeviceFileStore.SendDevice(AppBootstrap.DatabaseDirectory, nameless, true);
			Assert.False(refused.IsSuccessful);
			Assert.Equal(1, refused.DurationMs);
		}

		/// <summary>A local catalog, as the catalog server would leave it, listing one required firmware.</summary>
		static void WriteCatalog(DeviceRecord device, string version)
		{
			// Manifests are kept per model code, inside the firmware folder under the data folder.
			string folder = Path.Combine(AppBootstrap.DataFolder, StringTable.FirmwareFolderName(), device.ModelCode);
			Directory.CreateDirectory(folder);
			string item = "<" + StringTable.CatalogItemXPath() + " " + StringTable.RequiredAttributeName() + "=\"true\">"
				+ Element(StringTable.DecodeText109(), version) + Element(StringTable.NameElementName(), "firmware")
				+ Element(StringTable.ChecksumElementName(), "0") + Element(StringTable.UrlElementName(), "")
				+ "</" + StringTable.CatalogItemXPath() + ">";
			// WriteAllText overwrites the file, so a later call replaces the catalog's version.
			File.WriteAllText(Path.Combine(folder, StringTable.ManifestFileName()), Element(StringTable.CatalogElementName(), item));
		}

		/// <summary>
		/// Text is inserted unescaped, so values must not contain markup characters such as '&lt;'
		/// or '&amp;'.
		/// </summary>
		static string Element(string name, string text) => "<" + name + ">" + text + "</" + name + ">";

		[Fact]
		public void TheFirmwareCatalogOffersOnlyANewerRequiredFirmware()
		{
			var adapter = new DeviceInformation(HardwareKind.OBDLinkMX, "MX v4.3.0", "SN5", "00:11");
			DeviceRecord device = DeviceDatabase.CreateDeviceFromRecord(AppBootstrap.DatabaseDirectory, adapter);

			// A catalog version equal to the device's does not count as an update; 4.4.0 does.
			WriteCatalog(device, "4.3.0");
			CatalogItem current = UpdateCatalog.FindRequiredItem(AppBootstrap.DataFolder, device);
			Assert.Equal("4.3.0", current.Version);
			Assert.False(device.IsOlderThan(current.Version));

			WriteCatalog(device, "4.4.0");
			Assert.True(device.IsOlderThan(UpdateCatalog.FindRequiredItem(AppBootstrap.DataFolder, device).Version));
		}

		[Fact]
		public void TheFirmwareCatalogFindsNoUpdateWithoutAManifest()
		{
			var adapter = new DeviceInformation(HardwareKind.OBDLinkMX, "MX", "SN4", "00:11");
			DeviceRecord device = DeviceDatabase.CreateDeviceFromRecord(AppBootstrap.DatabaseDirectory, adapter);
			Assert.Equal("SN4", DeviceDatabase.nF(AppBootstrap.DatabaseDirectory, "SN4").SerialNumber);
			// Without a manifest the lookup returns null instead of throwing.
			Assert.Null(UpdateCatalog.FindRequiredItem(AppBootstrap.DataFolder, device));
			Assert.False(UpdateCatalog.SyncDevices(AppBootstrap.DataFolder, "SN4"));
		}
	}
}

namespace App.Tests
{
	/// <summary>The store's and the adapter's own screens, opened as their callers open them.</summary>
	[Collection("host")]
	public class StoreScreenTests
	{
		static string Open(AppDriver driver, Type screen)
		{
			driver.Run(() => WelmeBex.Mobile.Applications.StaticApplication.CurrentActivity.StartActivity(new Android.Content.Intent(WelmeBex.Mobile.Applications.StaticApplication.CurrentActivity, screen)));
			// After starting the activity, the helper waits 100 ms and returns the screen text.
			return driver.Wait(TimeSpan.FromMilliseconds(100));
		}

		static string OpenProduct(AppDriver driver, string productId)
		{
			var product = new InAppBillingProduct { ProductId = productId, Name = "Enhanced 2015 (Diagnostics)", LocalizedPrice = "$9.99" };
			// The intent carries no extras, so the product reaches the screen through this static,
			// set before the activity starts.
			WelmeBex.Mobile.Applications.Settings.IAPProductDetailsActivity.SelectedItem = new ProductViewModel(new ProductItem(product, false, true, null));
			return Open(driver, typeof(WelmeBex.Mobile.Applications.Settings.IAPProductDetailsActivity));
		}

		static string WaitFor(AppDriver driver, Func<string, bool> done)
		{
			// The helper polls up to 40 times at 250 ms, about 10 s. It returns the last screen
			// even if the condition never held, leaving the caller's assertion to report it.
			for (int i = 0; i < 40 && !done(driver.Screen()); i++)
				driver.Wait(TimeSpan.FromMilliseconds(250));
			return driver.Screen();
		}

		[Fact]
		public void ARecordedPurchaseRestoredInTheProductScreenShowsOwnedAndUnlocksItsFeature()
		{
			LocalStore.Reset();
			using var driver = AppDriver.Start(typeof(AppBootstrap).Assembly, StartTests.AcceptedDataFolder());
			string feature = AddOnStore.h.bv(2015);
			string product = ProductStore.AddProductPrefix(feature);
			string screen = OpenProduct(driver, product);
			Assert.Contains("Not owned", screen);
			Assert.False(AppBootstrap.Collectors.GetLicenseStatus(feature).IsValid());

			// The purchase is recorded only after the screen showed "Not owned". Restore must then
			// pick it up from billing.
			LocalStore.RecordPurchase(product);
			driver.Tap("Restore");
			// Restore finishes after the tap returns, so the test waits for the screen to change.
			screen = WaitFor(driver, s => !s.Contains("Not owned"));
			Assert.Contains("Owned", screen);
			Assert.DoesNotContain("Buy", screen);
			Assert.True(AppBootstrap.Collectors.GetLicenseStatus(feature).IsValid());
		}
	
		[Fact]
		public void TheAdaptersBluetoothNameWrittenInItsScreenIsReadBackFromTheAdapter()
		{
			using var simulator = new Adapter.Simulator();
			int port = simulator.Start();
			using var driver = AppDriver.Start(typeof(AppBootstrap).Assembly, StartTests.AcceptedDataFolder(StartTests.Wifi(port)));
			StartTests.Connect(driver);
			Type screen = typeof(WelmeBex.Mobile.Applications.Screens.Settings.IxtaVel.IxtaVelBluetoothBroadcastNameActivity);
			Open(driver, screen);
			Assert.Contains("OBDII", WaitFor(driver, s => s.Contains("OBDII")));

			driver.Type("@ixtavel_setting_value1", "Garage OBD");
			driver.Tap("Save");
			driver.Back();
			// Reopening the screen makes it read the name again rather than show the typed text.
			Open(driver, screen);
			Assert.Contains("Garage OBD", WaitFor(driver, s => s.Contains("Garage OBD")));
			// The simulator's own answer confirms the name reached the adapter.
			Assert.Equal("Garage OBD", simulator.Settings.Process("STBTNAME"));
		}
	}
}
