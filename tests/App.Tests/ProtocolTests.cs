using System;
using System.Linq;
using System.Net;
using AdapterProtocol;
using ConnectionTypes;
using Core;
using Reporting;
using Reports;
using Xunit;

namespace App.Tests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so each test has its own simulator and connection,
	/// and Dispose runs after each one.
	/// </summary>
	public sealed class ProtocolTests : IDisposable
	{
		readonly Adapter.Simulator simulator = new Adapter.Simulator();
		readonly IpEndpoint endpoint;
		readonly DeviceConnection connection = new DeviceConnection(new StatusNotifier());

		public ProtocolTests()
		{
			endpoint = new IpEndpoint(IPAddress.Loopback, simulator.Start());
			connection.SetConnectionMode(ConnectionMode.Wifi);
		}

		public void Dispose()
		{
			// The connection is closed before the simulator is stopped.
			connection.Disconnect();
			simulator.Stop();
		}

		AdapterSession Connect()
		{
			connection.ConnectWithProtocol(endpoint, ObdProtocol.Auto, false, null, null, false, null);
			return connection.Session;
		}

		static double Value(SensorValue value) => value.Values[0].Value;

		[Fact]
		public void ConnectsOverWifiAndLearnsTheAdapterAndProtocol()
		{
			bool? changed = null;
			connection.AddConnectionChangedHandler((s, e) => changed = e.IsConnected());

			Connect();

			Assert.True(connection.IsConnected());
			Assert.True(changed);
			// Auto detection must settle on the protocol the simulator answers with.
			Assert.Equal(ObdProtocol.Iso15765Can11Bit500, connection.GetProtocol());
			Assert.True(connection.Adapter.__n4db658b46c639b1b2d6aa675());
			Assert.Equal("110012345678", connection.Adapter.GetSerialNumber());
			Assert.Equal("127.0.0.1:" + endpoint.GetPort(), connection.Adapter.__na81a694967021cea2c6cbfda());
		}

		[Fact]
		public void ConnectsOverBluetoothToThePairedAdapter()
		{
			// The Bluetooth and USB paths find the simulator's port through this process-wide
			// variable.
			Environment.SetEnvironmentVariable("OBD_SIM_PORT", endpoint.GetPort().ToString());
			ProfileSettings settings = ProfileSettings.CreateDefault();
			settings.SetAdapter(Android.Bluetooth.BluetoothAdapter.DefaultAdapter);
			connection.SetConnectionMode(ConnectionMode.Bluetooth);

			connection.ConnectWithProtocol(settings, ObdProtocol.Auto, false, null, null, false, null);

			Assert.True(connection.IsConnected());
			Assert.Equal("00:1D:A5:00:00:01", connection.Adapter.__na81a694967021cea2c6cbfda());
		}

		static UsbConnectionSettings UsbSettings()
		{
			var settings = new UsbConnectionSettings(AuthMode.__n9e52cd92026db42f1deabe7f(), AuthDefaults.__n9011d0a95f31372a374d2349);
			settings.SetAuthDefaults(new AuthDefaults(new Android.App.Application()));
			return settings;
		}

		[Fact]
		public void ConnectsOverUsbThroughTheAttachedFtdiDeviceAndReadsAValue()
		{
			Environment.SetEnvironmentVariable("OBD_SIM_PORT", endpoint.GetPort().ToString());
			connection.SetConnectionMode(ConnectionMode.Usb);

			connection.ConnectWithProtocol(UsbSettings(), ObdProtocol.Auto, false, null, null, false, null);

			Assert.InRange(Value(connection.Session.Read(ParameterTable.Find(PID.Standard, 0x0C, 0), UnitSystem.Primary)), 700, 1100);
			Assert.Equal("OBD00001", connection.Adapter.__na81a694967021cea2c6cbfda());
		}

		[Fact]
		public void WithNoUsbDeviceAttachedConnectingEndsInTheUsbNotFoundError()
		{
			Environment.SetEnvironmentVariable("OBD_USB_DETACHED", "1");
			try
			{
				var error = Assert.Throws<ErrorCodedDeviceException>(() => connection.ConnectWithProtocol(UsbSettings(), ObdProtocol.Auto, false, null, null, false, null));

				// The error code is a private field named "error", read by reflection. Renaming
				// that field breaks this assert.
				Assert.Equal(ConnectionError.UsbAdapterNotFoundAndroid, typeof(ErrorCodedDeviceException).GetField("error", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(error));
				Assert.False(connection.IsConnected());
			}
			finally
			{
				// The variable is process-wide, so it is cleared even when the asserts fail.
				Environment.SetEnvironmentVariable("OBD_USB_DETACHED", null);
			}
		}

		[Fact]
		public void TheRegistrationSessionReadsSerialNumberAndHardwareKind()
		{
			// The session is used directly, without a DeviceConnection.
			using (var session = new AdapterSession(null, null))
			{
				session.Configure(ConnectionMode.Wifi, endpoint);

				Assert.True(session.Connect());
				Assert.Equal("110012345678", session.GetSerialNumber());
				Assert.Equal(HardwareKind.STNGeneric, session.GetDeviceType());
			}
		}

		[Fact]
		public void TheSupportedPidScanListsTheVehiclesParameters()
		{
			var pids = Connect().GetSupportedPids();

			Assert.Contains(ParameterTable.Find(PID.Standard, 0x0C, 0), pids);
			Assert.Contains(ParameterTable.Find(PID.Standard, 0x5C, 0), pids);
			Assert.Contains(ParameterTable.Find(PID.Standard, 0xA6, 0), pids);
			Assert.DoesNotContain(ParameterTable.Find(PID.Standard, 0x0A, 0), pids);
		}

		[Fact]
		public void EngineSpeedAndCoolantTemperatureAreDecoded()
		{
			AdapterSession session = Connect();

			double rpm = Value(session.Read(ParameterTable.Find(PID.Standard, 0x0C, 0), UnitSystem.Primary));
			double coolant = Value(session.Read(ParameterTable.Find(PID.Standard, 0x05, 0), UnitSystem.Primary));

			Assert.InRange(rpm, 700, 1100);
			// The simulated engine is cold, with coolant between 17 and 30 °C.
			Assert.InRange(coolant, 17, 30);
		}

		[Fact]
		public void ConnectingReadsTheVinJoinedFromSeveralFrames()
		{
			Connect();

			Assert.Equal(simulator.Car.Vin, connection.Vehicle.GetVin());
		}

		[Fact]
		public void AParameterTheVehicleLacksEndsInNoData()
		{
			AdapterSession session = Connect();

			Assert.Throws<NoDataReceivedException>(() => session.Read(ParameterTable.Find(PID.Standard, 0x0A, 0), UnitSystem.Primary));
		}

		[Fact]
		public void NothingListeningEndsInTheConnectionError()
		{
			// With the simulator stopped, nothing listens on the endpoint.
			simulator.Stop();
			var results = new System.Collections.Generic.List<bool>();

			var error = Assert.Throws<ErrorCodedDeviceException>(() => Connect());
			connection.TestConnection(endpoint, null, r => results.Add(r.IsSuccessful()), r => results.Add(r.IsSuccessful()));

			Assert.Equal("127.0.0.1:" + endpoint.GetPort(), error.GetAddress());
			// The test reports exactly one result, a failure, through only one of its two
			// callbacks.
			Assert.Equal(new[] { false }, results);
			Assert.Equal(ConnectionState.Disconnected, connection.GetState());
		}

		[Fact]
		public void ALostLinkEndsTheConnectionAndIsReportedWhileReconnectIsOff()
		{
			Connect();
			// The error handler runs on the connection's thread, so the test waits on the event
			// for up to 5 s.
			var down = new System.Threading.ManualResetEventSlim();
			string error = null;
			connection.AddErrorHandler((s, e) => { error = e.GetMessage(); down.Set(); });

			simulator.DropConnections();

			Assert.True(down.Wait(5000));
			Assert.False(connection.IsConnected());
			Assert.NotNull(error);
		}

		[Fact]
		public void AnAdapterThatNeverAnswersTimesOut()
		{
			// Port 0 takes a free port. The listener never accepts or writes, so the adapter's
			// reply never comes.
			var silent = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
			silent.Start();
			try
			{
				var quiet = new IpEndpoint(IPAddress.Loopback, ((IPEndPoint)silent.LocalEndpoint).Port);

				var error = Assert.Throws<ErrorCodedDeviceException>(() => connection.ConnectWithProtocol(quiet, ObdProtocol.Auto, false, null, null, false, null));

				// The timeout arrives wrapped as the inner exception of the connection error.
				Assert.IsType<ResponseTimeoutException>(error.InnerException);
			}
			finally
			{
				silent.Stop();
			}
		}
	}
}
