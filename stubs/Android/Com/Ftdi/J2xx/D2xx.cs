// Stand-in for FTDI's D2xx driver library for Android (the Com.Ftdi.J2xx binding's D2xxManager and FT_Device): the FTDI devices the USB manager lists, the host's one being the simulated adapter's chip, whose serial link is a loopback connection to the port in OBD_SIM_PORT.
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Android.Content;
using Android.Hardware.Usb;

namespace Com.Ftdi.J2xx
{
	public class D2xxManager : Java.Lang.Object
	{
		public const sbyte FtDataBits8 = 8;
		public const sbyte FtStopBits1 = 0;
		public const sbyte FtParityNone = 0;
		public const short FtFlowNone = 0;
		const int FtdiVendorId = 0x0403;
		static readonly D2xxManager instance = new D2xxManager();
		UsbDevice[] devices = new UsbDevice[0];

		public static D2xxManager GetInstance(Context context) => instance;

		// Lists the attached devices with FTDI's vendor id; the count.
		public int CreateDeviceInfoList(Context context)
		{
			var usb = (UsbManager)context.GetSystemService(Context.UsbService);
			devices = usb.DeviceList.Values.Where(d => d.VendorId == FtdiVendorId).ToArray();
			return devices.Length;
		}

		// The listed device at index, opened; null when there is none or its serial link cannot be made.
		public FT_Device OpenByIndex(Context context, int index)
		{
			if (index < 0 || index >= devices.Length) return null;
			var device = new FT_Device(devices[index]);
			return device.Open() ? device : null;
		}
	}

	public class FtDeviceInfoListNode : Java.Lang.Object
	{
		internal FtDeviceInfoListNode(UsbDevice usb) { Description = usb.ProductName; SerialNumber = usb.SerialNumber; }
		public string Description { get; }
		public string SerialNumber { get; }
	}

	// The opened chip: the line settings are taken as given; bytes written go to the simulator, and
	// what it answers waits in the receive queue until read. The simulator closing the link is the
	// device going away: the device closes.
	public class FT_Device : Java.Lang.Object
	{
		Socket link;

		internal FT_Device(UsbDevice usb) { DeviceInfo = new FtDeviceInfoListNode(usb); }

		public FtDeviceInfoListNode DeviceInfo { get; }
		public bool IsOpen => link != null;

		internal bool Open()
		{
			if (!int.TryParse(System.Environment.GetEnvironmentVariable("OBD_SIM_PORT"), out var port)) return false;
			var socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp) { NoDelay = true };
			try { socket.Connect(IPAddress.Loopback, port); }
			catch (SocketException) { socket.Dispose(); return false; }
			link = socket;
			return true;
		}

		public bool SetBaudRate(int baudRate) => IsOpen;
		public bool SetDataCharacteristics(sbyte dataBits, sbyte stopBits, sbyte parity) => IsOpen;
		public bool SetFlowControl(short flowControl, sbyte xon, sbyte xoff) => IsOpen;

		// The bytes waiting in the receive queue.
		public int QueueStatus
		{
			get
			{
				Socket open = link;
				try
				{
					if (open == null) return 0;
					if (!open.Poll(0, SelectMode.SelectRead) || open.Available > 0) return open.Available;
					Close();
					return 0;
				}
				catch (ObjectDisposedException) { return 0; }
			}
		}

		// Up to length bytes, waiting at most wait milliseconds for them; the count read.
		public int Read(byte[] data, int length, long wait)
		{
			Socket open = link;
			var until = DateTime.UtcNow.AddMilliseconds(wait);
			int got = 0;
			try
			{
				while (open != null && got < length && open.Poll((int)Math.Max(0, (until - DateTime.UtcNow).TotalMilliseconds) * 1000, SelectMode.SelectRead))
				{
					int n = open.Receive(data, got, length - got, SocketFlags.None);
					if (n == 0) { Close(); break; }
					got += n;
				}
			}
			catch (Exception e) when (e is SocketException || e is ObjectDisposedException) { Close(); }
			return got;
		}

		// The count written, -1 when the device is closed or gone.
		public int Write(byte[] data, int length)
		{
			Socket open = link;
			try { return open == null ? -1 : open.Send(data, 0, length, SocketFlags.None); }
			catch (Exception e) when (e is SocketException || e is ObjectDisposedException) { Close(); return -1; }
		}

		public void Close()
		{
			Socket open = link;
			link = null;
			open?.Dispose();
		}
	}
}
