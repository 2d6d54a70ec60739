using System;
using System.Net;
using Android.Host;
using Dialogs;
using ResourceLookup;
using Xunit;

namespace App.Tests
{
	/// <summary>The adapter setup wizard, as a first run opens it.</summary>
	[Collection("host")]
	public class WizardTests
	{
		/// <summary>
		/// The adapter title comes from the resource resolver, so the taps and checks follow its
		/// text.
		/// </summary>
		private static readonly string WifiAdapter = new ResourceResolver(WarningIndicatorStyle.Standard).KindTitle;

		/// <summary>A first run's data folder whose Wi-Fi address is the port given; the link is left to the wizard.</summary>
		private static string FirstRunFolder(int port) => StartTests.AcceptedDataFolder(
			() => AppBootstrap.Config.GeneralSection.Endpoint = new ConnectionTypes.IpEndpoint(IPAddress.Loopback, port), firstRun: true);

		/// <summary>Chooses the Wi-Fi adapter, goes through its steps and waits for the connection test's result.</summary>
		private static string SetUpWifi(AppDriver driver)
		{
			driver.Tap(WifiAdapter);
			driver.Tap("Continue");
			driver.Tap("Continue");
			driver.Tap("@ivPower");
			string screen = driver.Tap("Continue");
			// "[ Cancel ]" stays on screen while the connection test runs. The loop polls up to 40
			// × 250 ms.
			for (int i = 0; i < 40 && screen.Contains("[ Cancel ]"); i++)
				screen = driver.Wait(TimeSpan.FromMilliseconds(250));
			return screen;
		}

		[Fact]
		public void AFirstRunOpensTheWizardAndALaterOneDoesNot()
		{
			using (var first = AppDriver.Start(typeof(AppBootstrap).Assembly, StartTests.AcceptedDataFolder(firstRun: true)))
				Assert.Contains("• " + WifiAdapter, first.Screen());

			using var later = AppDriver.Start(typeof(AppBootstrap).Assembly, StartTests.AcceptedDataFolder());
			Assert.DoesNotContain(WifiAdapter, later.Screen());
		}

		[Fact]
		public void TheWifiSetupPassesItsTestAndStoresWifiAsTheLink()
		{
			using var simulator = new Adapter.Simulator();
			int port = simulator.Start();
			string folder = FirstRunFolder(port);
			using (var driver = AppDriver.Start(typeof(AppBootstrap).Assembly, folder))
			{
				Assert.Contains("[ Done ]", SetUpWifi(driver));
				StartTests.Check(driver, () => Assert.Equal(ConnectionTypes.ConnectionMode.Wifi, AppBootstrap.Config.GeneralSection.Mode));
			}

			using var next = AppDriver.Start(typeof(AppBootstrap).Assembly, folder);
			// On the next start the wizard is skipped and the main screen opens.
			Assert.Contains("[ Diagnostics ]", next.Tap("Don't allow"));
		}

		[Fact]
		public void TheWizardOpenedFromSettingsWhileConnectedRunsItsTest()
		{
			using var simulator = new Adapter.Simulator();
			using var driver = AppDriver.Start(typeof(AppBootstrap).Assembly, StartTests.AcceptedDataFolder(StartTests.Wifi(simulator.Start())));
			StartTests.Connect(driver);
			driver.Tap("Settings");
			driver.Tap("Connection wizard");

			Assert.Contains("[ Done ]", SetUpWifi(driver));
		}

		[Fact]
		public void TheConnectionTestFailsWithNothingListening()
		{
			// Binding port 0 yields a free port. Stopping the listener leaves nothing listening
			// there, so the connection test must fail.
			var listener = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			using var driver = AppDriver.Start(typeof(AppBootstrap).Assembly, FirstRunFolder(port));

			string screen = SetUpWifi(driver);
			Assert.Contains("[ " + WelmeBex.Resources.General.Strings.TryAgainText + " ]", screen);
			Assert.Contains(WelmeBex.Resources.General.Strings.ContactSupportCaption, screen);
			// A failed test leaves the first-run flag set.
			StartTests.Check(driver, () => Assert.True(AppBootstrap.Preferences2.AppSettings.IsFirstRun));
		}
	}
}
