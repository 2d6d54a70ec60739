using System;
using System.Linq;
using System.Net;
using Android.Host;
using ConnectionTypes;
using Core;
using Dialogs;
using Reporting;
using WelmeBex.Mobile.Applications;
using WelmeBex.Mobile.Applications.Settings;
using Xunit;

namespace App.Tests
{
	/// <summary>Trouble codes and test results read from the simulated car.</summary>
	[Collection("host")]
	public class DiagnosticsTests
	{
		/// <summary>A reader over a connection to the simulator.</summary>
		static StatusReader Connect(Adapter.Simulator simulator, DeviceConnection connection)
		{
			connection.SetConnectionMode(ConnectionMode.Wifi);
			connection.ConnectWithProtocol(new IpEndpoint(IPAddress.Loopback, simulator.Start()), ObdProtocol.Auto, false, null, null, false, null);
			return new StatusReader(connection, new UnitSettings());
		}

		/// <summary>The app started behind the agreement and connected to the simulator.</summary>
		static AppDriver Connected(Adapter.Simulator simulator)
		{
			var driver = AppDriver.Start(typeof(AppBootstrap).Assembly, StartTests.AcceptedDataFolder(StartTests.Wifi(simulator.Start())));
			StartTests.Connect(driver);
			return driver;
		}

		[Fact]
		public void CodesOverCanAndOverAMultiFrameAnswerDecodeToTheirLettersAndNumbers()
		{
			using var simulator = new Adapter.Simulator();
			simulator.Car.Pending.AddRange(new[] { "C0123", "B1A34", "U0100" });
			var connection = new DeviceConnection(new StatusNotifier());
			var reader = Connect(simulator, connection);

			var stored = reader.Read(null, null).Codes;
			var pending = reader.ReadPending().Codes;
			connection.Disconnect();

			Assert.Equal(new[] { "P0301", "P0420" }, stored.Select(c => c.DisplayCode));
			Assert.All(stored, c => Assert.Equal(TroubleCodeStatus3.Stored, c.StorageStatus));
			// The simulator's own pending code comes first, since the added ones are appended
			// after it.
			Assert.Equal(new[] { "P0171", "C0123", "B1A34", "U0100" }, pending.Select(c => c.DisplayCode));
			// U0100, the fourth code, is a network code.
			Assert.Equal(TroubleCodeType.Network, pending[3].CodeType);
		}

		[Fact]
		public void TestResultsOfService06CarryTheirLimitsAndPassOrFail()
		{
			using var simulator = new Adapter.Simulator();
			var connection = new DeviceConnection(new StatusNotifier());
			var results = Connect(simulator, connection).ReadTestResults();
			connection.Disconnect();

			Assert.Equal(simulator.Car.Tests.Count, results.Count);
			var sensor = results[0];
			Assert.IsType<TestResultO2>(sensor);
			// 3689 lies within 3279 to 4098, so the test passes and its failed text is empty.
			Assert.Equal((3689, "3279 - 4098", "", true), (sensor.GetScore(), sensor.GetPassedText(), sensor.GetFailedText(), sensor.HasPassed()));
			var catalyst = results.Single(r => r.Monitor == 0x21);
			Assert.Equal(("> 256", false), (catalyst.GetFailedText(), catalyst.HasPassed()));
			Assert.Equal(EnumDisplay.GetDisplayName(MonitorId.ExhaustGasMonitorBank1Sensor1), sensor.GetComponent());
		}

		[Fact]
		public void ClearingAfterTheWarningSendsService04AndReadsBackNone()
		{
			using var simulator = new Adapter.Simulator();
			using var driver = Connected(simulator);
			driver.Tap("Diagnostics");
			driver.Tap("No");
			driver.Tab("Trouble codes");

			Assert.Contains(WelmeBex.Resources.General.Strings.FunctionsAffectingVehicleOperationWarning, driver.Menu("Clear codes"));
			// Declining the warning sends nothing, so the lamp stays on.
			driver.Tap("No");
			Assert.True(simulator.Car.Mil);

			driver.Menu("Clear codes");
			driver.Tap("Yes");
			// Up to 20 checks 250 ms apart for service 04 to reach the simulator.
			for (int i = 0; i < 20 && simulator.Car.Mil; i++)
				driver.Wait(TimeSpan.FromMilliseconds(250));
			Assert.False(simulator.Car.Mil);
			// The tab reads the codes again after the clear; the test's own read comes after it.
			driver.Wait(TimeSpan.FromSeconds(1));
			TroubleCodeList after = null;
			driver.Run(() => after = AppBootstrap.Platform2.GetReader().Read(null, null).Codes);
			Assert.Empty(after);
		}
	
		[Fact]
		public void TheSupportedParameterViewerOpenedWithTheVehiclesScanGroupsItByRange()
		{
			using var simulator = new Adapter.Simulator();
			using var driver = Connected(simulator);
			System.Collections.Generic.List<PidSupport.SyncItem> groups = null;
			driver.Run(() =>
			{
				ListViewActivityBase.PendingItems = groups = PidSupport.SyncItem.FromScan(AppBootstrap.Platform2.GetReader().GetSupportedPids());
				Xamarin.Essentials.Platform.CurrentActivity.StartActivity(typeof(SupportedPIDsViewerActivity));
			});

			Assert.Contains(WelmeBex.Resources.General.Strings.SAEPidsText, driver.Screen());
			// The viewer takes the pending items when it opens, leaving null behind.
			Assert.Null(ListViewActivityBase.PendingItems);
			// Each group covers 32 ids: (id - 1) / 32 puts 1 to 32 in group 0 and 33 to 64 in
			// group 1, up to group 5.
			Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, groups.Select(g => (g.GetDetails()[0].GetId() - 1) / 32));
			Assert.All(groups, g => Assert.Single(g.GetDetails().Select(d => (d.GetId() - 1) / 32).Distinct()));
		}
	}
}
