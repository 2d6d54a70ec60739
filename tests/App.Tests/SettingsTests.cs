using System;
using System.IO;
using System.Linq;
using Android.Host;
using App.Location;
using Dialogs;
using Gauges;
using Xunit;
using __n4a64a107f0cb32536e5bce6c;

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
	
		private static int Port() => AppBootstrap.Config.GeneralSection.Endpoint.GetPort();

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

		private const SettingsKind DashboardAndVehicles = SettingsKind.Dashboards | SettingsKind.Vehicles;

		private static void Import(string file, bool clear, bool overwrite) =>
			SettingsTransfer.Import(file, new ImportSelection { Kinds = DashboardAndVehicles, ClearExistingDashboards = clear, OverwriteExistingDashboards = overwrite }, action => action());

		/// <summary>A rpm dial showing a decimal and a digital gauge on the intake air temperature (PID 0F).</summary>
		private static Dashboard Exported()
		{
			var dashboard = new Dashboard();
			dashboard.Gauges.Add(new DashboardGauge("rgv", 0x0C, 0));
			dashboard.Gauges[0].Model.DecimalPlaces = 1;
			dashboard.Gauges.Add(new DashboardGauge("dgv", 0x0F, 0));
			return dashboard;
		}

		// The app's data folder is the one the test process's first start made (AppBootstrap.DataFolder
		// is kept once read): a fresh one is made by removing the dashboard and the vehicles it keeps.
		[Fact]
		public void TheDashboardAndTheVehiclesExportedComeBackIntoAFreshDataFolder()
		{
			const string Vin = "1SXAB12C3LS654321";
			using var simulator = new Adapter.Simulator();
			int port = simulator.Start();
			string file;
			using (var driver = AppDriver.Start(typeof(AppBootstrap).Assembly, StartTests.AcceptedDataFolder()))
			{
				Assert.True(VehicleTests.Until(driver, () => AppBootstrap.Engine.IsStarted));
				file = driver.Run(() =>
				{
					Exported().Save(Dashboard.FilePath);
					Vehicle2 vehicle = AppBootstrap.Engine.AddVehicle("Exported car", Vin, VehicleIdSource.ByVin, out _, out _);
					string exported = SettingsTransfer.Export(driver.DataDir, null, DashboardAndVehicles);
					AppBootstrap.Engine.ClearVehicleData(vehicle);
					File.Delete(Dashboard.FilePath);
					return exported;
				});
			}

			using (var driver = AppDriver.Start(typeof(AppBootstrap).Assembly, StartTests.AcceptedDataFolder(StartTests.Wifi(port))))
			{
				Assert.True(VehicleTests.Until(driver, () => AppBootstrap.Engine.IsStarted));
				// Asserts inside Run would be reported on the screen, not fail the test: Run returns what is checked.
				Assert.Equal(5, driver.Run(() => Dashboard.Load(Dashboard.FilePath).Gauges.Count));
				string intake = driver.Run(() =>
				{
					Import(file, true, false);
					return Core.ParameterTable.Find(Core.PID.Standard, 0x0F, 0).Name;
				});
				string editor = VehicleTests.OpenEditor(driver);
				driver.Back();
				StartTests.Connect(driver);
				string screen = driver.Tap("Dashboard");
				driver.Run(() =>
				{
					AppBootstrap.Engine.ClearVehicleData(DescriptorCatalog.GetVehicles().Single(v => v.Vin == Vin));
					File.Delete(Dashboard.FilePath);
				});
				Assert.Contains("( ) Exported car", editor);
				// The dashboard cleared first holds the two gauges imported: the default's speed arc is gone.
				Assert.Contains(intake, screen);
				Assert.DoesNotContain("km/h", screen);
			}
		}

		[Fact]
		public void ImportedGaugesAreAddedAndOverwriteTheirKindOnTheirParameterOnlyWhenAsked()
		{
			using var driver = AppDriver.Start(typeof(AppBootstrap).Assembly, StartTests.AcceptedDataFolder());
			string file = driver.Run(() =>
			{
				Exported().Save(Dashboard.FilePath);
				string exported = SettingsTransfer.Export(driver.DataDir, null, SettingsKind.Dashboards);
				File.Delete(Dashboard.FilePath);
				return exported;
			});
			Dashboard ImportedInto(bool overwrite) => driver.Run(() =>
			{
				Import(file, false, overwrite);
				return Dashboard.Load(Dashboard.FilePath);
			});

			Dashboard added = ImportedInto(false), overwritten = ImportedInto(true);
			driver.Run(() => File.Delete(Dashboard.FilePath));

			Assert.Equal(new[] { "rgv", "agv", "dgv", "ggv", "cgv", "dgv" }, added.Gauges.Select(g => g.Kind));
			Assert.Equal(0x0F, added.Gauges[5].Pid);
			Assert.Equal(0, added.Gauges[0].Model.DecimalPlaces);
			Assert.Equal(6, overwritten.Gauges.Count);
			Assert.Equal(1, overwritten.Gauges[0].Model.DecimalPlaces);
		}
	}
}
