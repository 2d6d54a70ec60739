// Stand-in for Android.Bluetooth (Mono.Android): an enabled adapter with one bonded device, the simulated OBD adapter, reached over a loopback socket.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using Android.Content;

namespace Android.Bluetooth
{
	public class BluetoothManager : Java.Lang.Object
	{
		public BluetoothAdapter Adapter => BluetoothAdapter.DefaultAdapter;
	}

	public enum State { Off = 10, TurningOn = 11, On = 12, TurningOff = 13 }

	public class BluetoothAdapter : Java.Lang.Object
	{
		public const string ActionRequestEnable = "android.bluetooth.adapter.action.REQUEST_ENABLE";
		public const string ActionDiscoveryStarted = "android.bluetooth.adapter.action.DISCOVERY_STARTED";
		public const string ActionDiscoveryFinished = "android.bluetooth.adapter.action.DISCOVERY_FINISHED";
		static readonly BluetoothAdapter instance = new BluetoothAdapter();
		internal static readonly BluetoothDevice Simulator = new BluetoothDevice("00:1D:A5:00:00:01", "OBDII");

		public static BluetoothAdapter DefaultAdapter => instance;
		public bool IsEnabled => true;
		public State State => State.On;
		public string Name => "Host";
		public string Address => "02:00:00:00:00:00";
		public bool IsDiscovering { get; private set; }
		/// <summary>
		/// Always just the simulated adapter here, unlike Android, which lists every paired device.
		/// </summary>
		public ICollection<BluetoothDevice> BondedDevices => new List<BluetoothDevice> { Simulator };
		public BluetoothDevice GetRemoteDevice(string address) =>
			string.Equals(address, Simulator.Address, StringComparison.OrdinalIgnoreCase) ? Simulator : new BluetoothDevice(address.ToUpperInvariant(), null);
		/// <summary>
		/// Only the length is checked here. Android also requires upper-case hex pairs separated by
		/// colons.
		/// </summary>
		public static bool CheckBluetoothAddress(string address) => address != null && address.Length == 17;

		// Discovery finds the simulated adapter again.
		public bool StartDiscovery()
		{
			IsDiscovering = true;
			var context = Android.App.Application.Context;
			context?.SendBroadcast(new Intent(ActionDiscoveryStarted));
			var found = new Intent(BluetoothDevice.ActionFound);
			found.PutExtra(BluetoothDevice.ExtraDevice, Simulator);
			context?.SendBroadcast(found);
			Android.OS.Looper.MainLooper.Enqueue(() => { IsDiscovering = false; context?.SendBroadcast(new Intent(ActionDiscoveryFinished)); }, 500);
			return true;
		}
		public bool CancelDiscovery() { IsDiscovering = false; return true; }
		public bool Enable() => true;
	}

	public enum Bond { None = 10, Bonding = 11, Bonded = 12 }

	public enum BluetoothDeviceType { Unknown = 0, Classic = 1, Le = 2, Dual = 3 }

	public class BluetoothDevice : Java.Lang.Object, Android.OS.IParcelable
	{
		public const string ActionFound = "android.bluetooth.device.action.FOUND";
		public const string ActionBondStateChanged = "android.bluetooth.device.action.BOND_STATE_CHANGED";
		public const string ExtraDevice = "android.bluetooth.device.extra.DEVICE";
		public const string ExtraBondState = "android.bluetooth.device.extra.BOND_STATE";

		internal BluetoothDevice(string address, string name) { Address = address; Name = name; }

		public string Address { get; }
		public string Name { get; }
		public Bond BondState => this == BluetoothAdapter.Simulator ? Bond.Bonded : Bond.None;
		public BluetoothDeviceType Type => BluetoothDeviceType.Classic;
		public bool CreateBond() => this == BluetoothAdapter.Simulator;
		public BluetoothSocket CreateRfcommSocketToServiceRecord(Java.Util.UUID uuid) => new BluetoothSocket(this);
		public BluetoothSocket CreateInsecureRfcommSocketToServiceRecord(Java.Util.UUID uuid) => new BluetoothSocket(this);
		public override bool Equals(object obj) => obj is BluetoothDevice d && d.Address == Address;
		public override int GetHashCode() => Address.GetHashCode();
		public override string ToString() => Address;
	}

	// A socket to the simulated adapter: a loopback TCP connection to the port in OBD_SIM_PORT.
	public class BluetoothSocket : Java.Lang.Object
	{
		TcpClient client;
		internal BluetoothSocket(BluetoothDevice device) { RemoteDevice = device; }

		public BluetoothDevice RemoteDevice { get; }
		public bool IsConnected => client?.Connected == true;
		public Stream InputStream => client?.GetStream() ?? throw new Java.IO.IOException("socket not connected");
		public Stream OutputStream => client?.GetStream() ?? throw new Java.IO.IOException("socket not connected");

		public void Connect()
		{
			var port = System.Environment.GetEnvironmentVariable("OBD_SIM_PORT");
			if (RemoteDevice != BluetoothAdapter.Simulator || !int.TryParse(port, out var p))
				throw new Java.IO.IOException("read failed, socket might closed or timeout, read ret: -1");
			try
			{
				client = new TcpClient();
				client.Connect(System.Net.IPAddress.Loopback, p);
				client.NoDelay = true;
			}
			catch (SocketException e)
			{
				client = null;
				throw new Java.IO.IOException(e.Message);
			}
		}

		public void Close() { client?.Close(); client = null; }
		protected override void Dispose(bool disposing) { if (disposing) Close(); }
	}
}
