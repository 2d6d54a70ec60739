using System;
using System.IO;
using Android.Host;
using Dialogs;
using Xunit;

namespace App.Tests
{
	/// <summary>
	/// The app tests share this collection, so xUnit runs them one at a time and never in parallel
	/// with each other.
	/// </summary>
	[Collection("host")]
	public class AdapterSettingsTests
	{
		[Fact]
		public void ASettingChangedOnTheAdapterScreenIsWrittenToTheAdapterWhichIsThenReset()
		{
			using var simulator = new Adapter.Simulator();
			int port = simulator.Start();
			using var driver = AppDriver.Start(typeof(AppBootstrap).Assembly, StartTests.AcceptedDataFolder(StartTests.Wifi(port)));
			StartTests.Connect(driver);
			driver.Tap("Settings");
			driver.Tap("Preferences");
			// Tap gives the screen it leads to: the setting starts unticked.
			Assert.Contains("[ ] Pairing prevention", driver.Tap("Adapter"));

			driver.Tap("Pairing prevention");
			driver.Back();
			// Leaving the screen is what writes the setting; the simulator then holds 1 for it.
			Assert.Equal("1", simulator.Settings.Process("STBTPP"));
			// Up to 20 checks 250 ms apart, about 5 s, for the adapter's reset to end the link.
			for (int i = 0; i < 20 && driver.Run(() => AppBootstrap.Database.IsConnected()); i++)
				driver.Wait(TimeSpan.FromMilliseconds(250));
			Assert.False(driver.Run(() => AppBootstrap.Database.IsConnected()));
		}

		/// <summary>The app behind the agreement, over Wi-Fi to the simulator, with the settings given.</summary>
		static AppDriver Start(Adapter.Simulator simulator, Action settings) =>
			AppDriver.Start(typeof(AppBootstrap).Assembly, StartTests.AcceptedDataFolder(() =>
			{
				// The Wi-Fi setup runs first, so the test's own settings are applied after it.
				StartTests.Wifi(simulator.Start())();
				settings();
			}));

		[Fact]
		public void TheConnectionSendsTheCustomStartupSequenceTimeoutAndLeavesOutUnsupportedCommands()
		{
			using var simulator = new Adapter.Simulator();
			using var driver = Start(simulator, () =>
			{
				var commands = AppBootstrap.Logger.CommandSettings;
				commands.GetCustomStartupSequence().AddRange(new[] { "ATAL", "ATXX" });
				commands.GetUnsupportedCommands().Add("at s0");
				commands.SetUseCustomStartupSequence(true);
				commands.SetAllowLoggingAdapterTraffic(true);
			});
			string log = driver.Run(() => AppBootstrap.Logger.LogFilePath);
			string settings = Path.Combine(Path.GetDirectoryName(log), "adapter_commands.json");
			try
			{
				StartTests.Connect(driver);

				// The traffic log: each command, then the adapter's answer.
				string[] lines = File.ReadAllLines(log);
				Assert.Equal("OK", lines[Array.IndexOf(lines, "ATAL") + 1]);
				Assert.Contains("ATST32", lines);
				// The unsupported entry was given as "at s0", yet ATS0 must not be sent.
				Assert.DoesNotContain("ATS0", lines);
				// ATXX was only in the custom sequence; after connecting it is listed as
				// unsupported.
				Assert.Contains("ATXX", driver.Run(() => AppBootstrap.Logger.CommandSettings.GetUnsupportedCommands()));
			}
			finally
			{
				// The app's data folder is the process's first one: the next start gets the default settings again.
				File.Delete(log);
				File.Delete(settings);
			}
		}

		[Fact]
		public void WithReconnectOnALinkTheAdapterDropsIsMadeAgain()
		{
			using var simulator = new Adapter.Simulator();
			using var driver = Start(simulator, () => AppBootstrap.Config.GeneralSection.Reconnect = true);
			StartTests.Connect(driver);
			int first = driver.Run(() => AppBootstrap.Database.GetConnection().GetSessionId());

			simulator.DropConnections();
			for (int i = 0; i < 20 && driver.Run(() => AppBootstrap.Database.GetConnection().GetSessionId()) == first; i++)
				driver.Wait(TimeSpan.FromMilliseconds(250));

			Assert.True(driver.Run(() => AppBootstrap.Database.IsConnected()));
			// The traffic log is off by default: nothing is written.
			Assert.False(File.Exists(driver.Run(() => AppBootstrap.Logger.LogFilePath)));
		}
	}
}
