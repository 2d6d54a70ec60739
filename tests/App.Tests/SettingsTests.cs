using System;
using System.IO;
using Android.Host;
using App.Location;
using Dialogs;
using Xunit;

namespace App.Tests
{
	[Collection("host")]
	public class SettingsTests
	{
		[Fact]
		public void ThePortSetOnTheSettingsScreenIsTheOneTheNextConnectionUses()
		{
			using var first = new Adapter.Simulator();
			using var second = new Adapter.Simulator();
			int firstPort = first.Start(), secondPort = second.Start();
			using var driver = AppDriver.Start(typeof(AppBootstrap).Assembly, StartTests.AcceptedDataFolder(StartTests.Wifi(firstPort)));
			StartTests.Connect(driver);

			driver.Tap("Settings");
			Assert.Contains("Wi-Fi port: " + firstPort, driver.Tap("Preferences"));
			driver.Tap("Wi-Fi port");
			driver.Type("@edit", secondPort.ToString());
			driver.Tap("OK");
			driver.Tap("Wi-Fi address");
			driver.Type("@edit", "127.0.0.1");
			driver.Tap("OK");
			driver.Back();
			driver.Back();
			driver.Menu("Disconnect");
			first.Stop();
			driver.Wait(TimeSpan.FromMilliseconds(500));

			// Only the second adapter is listening: the connection reaches it through the port set.
			StartTests.Connect(driver);
			Assert.Contains("Disconnect", driver.Menu());
		}
	
		private static int Port() => AppBootstrap.Config.GeneralSection.Endpoint.__nf1dc2d5dc7b5bc869cf555f3();

		private static void SetPort(int port) => AppBootstrap.Config.GeneralSection.Endpoint = new ConnectionTypes.IpEndpoint(System.Net.IPAddress.Loopback, port);

		private static readonly ImportSelection Everything = new ImportSelection { Kinds = SettingsKind.All };

		// The settings screens reach the transfer through SettingsTransferController, whose busy
		// dialog asks for the inflater by a hidden name (README): these tests call the transfer it calls.
		[Fact]
		public void ExportThenImportBringsBackAChangedSetting()
		{
			using var driver = AppDriver.Start(typeof(AppBootstrap).Assembly, StartTests.AcceptedDataFolder(StartTests.Wifi(35123)));
			int port = driver.Run(() =>
			{
				string file = SettingsTransfer.Export(AppBootstrap.DataFolder, null, SettingsKind.All);
				SetPort(35124);
				SettingsTransfer.Import(file, Everything, action => action());
				return Port();
			});
			Assert.Equal(35123, port);
		}

		[Fact]
		public void AnImportFileThatIsNoSettingsFileFailsAndChangesNothing()
		{
			using var driver = AppDriver.Start(typeof(AppBootstrap).Assembly, StartTests.AcceptedDataFolder(StartTests.Wifi(35123)));
			string file = Path.Combine(driver.DataDir, "edited" + SettingsTransfer.FileExtension);
			File.WriteAllText(file, "not a settings file");

			Assert.IsType<System.Xml.XmlException>(driver.Run(() => Record.Exception(() => SettingsTransfer.Import(file, Everything, action => action()))));
			Assert.Equal(35123, driver.Run(Port));
		}
	}
}
