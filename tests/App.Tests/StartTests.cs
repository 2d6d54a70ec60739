using System;
using System.IO;
using Android.Host;
using Dialogs;
using Xunit;

namespace App.Tests
{
	/// <summary>The host's state is static: its tests run alone.</summary>
	[CollectionDefinition("host", DisableParallelization = true)]
	public class HostCollection
	{
	}

	/// <summary>
	/// The app started as the host starts it. The driver's state is static, so these tests run
	/// one after another.
	/// </summary>
	[Collection("host")]
	public class StartTests
	{
		/// <summary>
		/// A data folder where the user has accepted the licence agreement: the app is started
		/// once, the acceptance (and, unless firstRun, the end of the first run) is recorded
		/// through the app's own settings, and the app is closed.
		/// </summary>
		internal static string AcceptedDataFolder(Action settings = null, bool firstRun = false)
		{
			string folder = Path.Combine(Path.GetTempPath(), "app-tests-" + Guid.NewGuid().ToString("N"));
			using (var driver = AppDriver.Start(typeof(AppBootstrap).Assembly, folder))
			{
				driver.Run(() => AppBootstrap.Config.ConnectionSection.AcceptedLicenseVersion = LicenseDialog.LicenseVersion);
				if (!firstRun)
					driver.Run(() => AppBootstrap.Preferences2.AppSettings.IsFirstRun = false);
				if (settings != null)
					driver.Run(settings);
			}
			return folder;
		}

		/// <summary>
		/// Runs checks on the UI thread; one that fails there fails the test (the driver's Run
		/// only reports what its work throws, as the host does).
		/// </summary>
		internal static void Check(AppDriver driver, Action checks)
		{
			Exception failure = driver.Run(() => Record.Exception(checks));
			if (failure != null)
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failure).Throw();
		}

		/// <summary>Wi-Fi chosen in the settings, at the address and port given.</summary>
		internal static Action Wifi(int port) => () =>
		{
			AppBootstrap.Config.GeneralSection.Mode = ConnectionTypes.ConnectionMode.Wifi;
			AppBootstrap.Config.GeneralSection.Endpoint = new ConnectionTypes.IpEndpoint(System.Net.IPAddress.Loopback, port);
		};

		/// <summary>Connects from the home screen's menu, agreeing to register the adapter.</summary>
		internal static string Connect(AppDriver driver)
		{
			driver.Tap("Don't allow");
			driver.Menu("Connect");
			driver.Tap("I agree");
			// The options menu shows Disconnect once the adapter is connected; Back closes the menu.
			for (int i = 0; i < 12; i++)
			{
				bool connected = driver.Menu().Contains("Disconnect");
				driver.Back();
				if (connected)
					break;
				driver.Wait(TimeSpan.FromMilliseconds(250));
			}
			return driver.Screen();
		}

		[Fact]
		public void WifiConnectsToTheAdapterAndOpensTheMenu()
		{
			using var simulator = new Adapter.Simulator();
			int port = simulator.Start();
			using var driver = AppDriver.Start(typeof(AppBootstrap).Assembly, AcceptedDataFolder(Wifi(port)));
			Connect(driver);

			Assert.Contains("Disconnect", driver.Menu());
			driver.Back();
			Assert.Contains("== Diagnostics ==", driver.Tap("Diagnostics"));
		}

		[Fact]
		public void DiagnosticsOpensOnTheVehicleInformationWhichWarnsBeforeReading()
		{
			using var simulator = new Adapter.Simulator();
			int port = simulator.Start();
			using var driver = AppDriver.Start(typeof(AppBootstrap).Assembly, AcceptedDataFolder(Wifi(port)));
			Connect(driver);

			string screen = driver.Tap("Diagnostics");
			Assert.Contains("[" + WelmeBex.Resources.General.Strings.GeneralInformationText + "]", screen);
			Assert.Contains(WelmeBex.Resources.General.Strings.FreezeFrameText, screen);
			Assert.Contains(WelmeBex.Resources.General.Strings.FunctionsAffectingVehicleOperationWarning, screen);
		}

		[Fact]
		public void LogsAsksForAVehicleAndOffersToStartLoggingOnceConnected()
		{
			using var simulator = new Adapter.Simulator();
			int port = simulator.Start();
			using var driver = AppDriver.Start(typeof(AppBootstrap).Assembly, AcceptedDataFolder(Wifi(port)));
			Connect(driver);

			string screen = driver.Tap("Logs");
			Assert.Contains("[Logs]", screen);
			Assert.Contains(WelmeBex.Resources.General.Strings.VehicleMustBeSelectedToOpenLogsText, screen);
			Assert.Contains("Enable logging", driver.Menu());
		}

		[Fact]
		public void StartStopsAtTheLicenceAgreementUntilItIsAcceptedThenShowsTheHomeMenu()
		{
			// Each start on Android is a new process: the once-per-process prompt flag starts unset.
			typeof(DialogHelper).GetField("haveDisplayedPrompts", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, false);
			using (var fresh = AppDriver.Start(typeof(AppBootstrap).Assembly, null))
			{
				Assert.Contains("(the app has no activity open)", fresh.Screen());
				Assert.DoesNotContain("[ Settings ]", fresh.Tap("Settings"));
			}

			using var driver = AppDriver.Start(typeof(AppBootstrap).Assembly, AcceptedDataFolder());
			Assert.Contains("Send anonymous usage", driver.Screen());
			string home = driver.Tap("Don't allow");
			foreach (string item in new[] { "Settings", "Diagnostics", "Dashboard", "Maps", "Monitors", "Logs" })
				Assert.Contains("[ " + item + " ]", home);

			string second = driver.Tab("2");
			Assert.Contains("[ Performance ]", second);
		}

		[Fact]
		public void TheMenuOpensNothingWhileNoAdapterIsConnected()
		{
			using var driver = AppDriver.Start(typeof(AppBootstrap).Assembly, AcceptedDataFolder());
			driver.Tap("Don't allow");
			string screen = driver.Tap("Diagnostics");
			Assert.Contains("[ Settings ]", screen);
			Assert.DoesNotContain("Diagnostics ==", screen);
		}

		[Fact]
		public void WithNothingListeningTheConnectionFailsAndTheMenuStaysShut()
		{
			var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
			listener.Start();
			int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			using var driver = AppDriver.Start(typeof(AppBootstrap).Assembly, AcceptedDataFolder(Wifi(port)));
			Connect(driver);

			Assert.DoesNotContain("Disconnect", driver.Menu());
			string home = driver.Back();
			Assert.Contains("[ Settings ]", home);
			Assert.DoesNotContain("== Diagnostics ==", driver.Tap("Diagnostics"));
		}
	}
}
