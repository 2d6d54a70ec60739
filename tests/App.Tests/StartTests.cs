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
		/// once, the acceptance is recorded through the app's own settings, and the app is closed.
		/// </summary>
		private static string AcceptedDataFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), "app-tests-" + Guid.NewGuid().ToString("N"));
			using (var driver = AppDriver.Start(typeof(AppBootstrap).Assembly, folder))
			{
				driver.Run(() => AppBootstrap.Config.ConnectionSection.AcceptedLicenseVersion = LicenseDialog.LicenseVersion);
			}
			return folder;
		}

		[Fact]
		public void StartShowsTheHomeMenuWithItsTwoPages()
		{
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
	}
}
