using System;
using System.IO;
using System.Linq;
using Android.Bluetooth;
using ConnectionTypes;
using Reporting;
using WelmeBex.Resources.General;

namespace Core
{
	/// <summary>
	/// The Bluetooth transport: a serial-port (RFCOMM) socket to the paired adapter.
	/// </summary>
	internal class BluetoothConnection : AdapterConnection
	{
		/// <summary>The serial port profile's service class.</summary>
		private const string SerialPortService = "00001101-0000-1000-8000-00805F9B34FB";

		private readonly ProfileSettings settings;
		private BluetoothSocket socket;
		private string address = string.Empty;

		internal BluetoothConnection(StatusNotifier notifier, ProfileSettings settings) : base(notifier)
		{
			this.settings = settings;
		}

		public override ConnectionSettings Settings
		{
			get { return settings; }
		}

		public override string DeviceName
		{
			get { return socket == null ? string.Empty : socket.RemoteDevice.Name; }
		}

		public override string DeviceAddress
		{
			get { return address; }
		}

		/// <summary>
		/// Reaches the adapter the settings name, or the first paired one when they name none. A
		/// device that is not paired ends in <see cref="BluetoothDeviceException"/>, so that it
		/// can be paired first.
		/// </summary>
		public override void Connect()
		{
			BluetoothAdapter adapter = settings.Adapter;
			string wanted = settings.GetAddress();
			// A missing or disabled adapter is reported before any device is looked up.
			if (adapter == null || !adapter.IsEnabled)
			{
				throw new ErrorCodedDeviceException(Strings.ConnectionFailureText, wanted, ConnectionError.BluetoothNotEnabled);
			}
			// With no address set, the first bonded device is taken, in the order the platform
			// lists them.
			BluetoothDevice device = string.IsNullOrEmpty(wanted) ? adapter.BondedDevices.FirstOrDefault() : adapter.GetRemoteDevice(wanted);
			if (device == null)
			{
				throw new ErrorCodedDeviceException(Strings.ConnectionFailureText, wanted, ConnectionError.BluetoothUnableToConnectToDevice);
			}
			// The address is set before the bond check, so DeviceAddress names the device even
			// when pairing is needed or the connect fails.
			address = device.Address;
			if (device.BondState != Bond.Bonded)
			{
				throw new BluetoothDeviceException(Strings.ConnectionFailureText, device);
			}
			// A discovery in progress slows down the connect.
			adapter.CancelDiscovery();
			BluetoothSocket opened = device.CreateRfcommSocketToServiceRecord(Java.Util.UUID.FromString(SerialPortService));
			try
			{
				opened.Connect();
			}
			catch (Exception e) when (e is IOException || e is Java.IO.IOException)
			{
				// The failed socket is closed, and the field still holds its earlier value.
				opened.Close();
				throw new ErrorCodedDeviceException(Strings.ConnectionFailureText, address, e, ConnectionError.BluetoothUnableToConnectToDevice);
			}
			socket = opened;
			// Reading starts before OnConnected, so the input is already being read when listeners
			// are told.
			StartReading(opened.InputStream, 1024, null);
			OnConnected();
		}

		public override bool IsReady()
		{
			return socket != null && socket.IsConnected;
		}

		public override void Send(byte[] data)
		{
			// A local copy is used, so a Dispose on another thread cannot null the field between
			// the check and the write.
			BluetoothSocket open = socket;
			if (open == null)
			{
				throw new NotConnectedException();
			}
			try
			{
				open.OutputStream.Write(data, 0, data.Length);
			}
			catch (Exception e) when (e is IOException || e is ObjectDisposedException)
			{
				throw new ConnectionErrorException(ConnectionErrorException.ConnectionErrorKind.Disconnected);
			}
		}

		public override void Dispose()
		{
			// The field is cleared first, so Send and IsReady stop using the socket. A second
			// Dispose does nothing.
			BluetoothSocket open = socket;
			socket = null;
			open?.Close();
		}
	}
}
