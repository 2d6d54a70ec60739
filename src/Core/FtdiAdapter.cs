using System;
using System.Threading;
using Android.Content;
using Com.Ftdi.J2xx;
using Reporting;
using WelmeBex.Resources.General;

namespace Core
{
	/// <summary>
	/// The USB transport: the adapter's FTDI USB serial chip, opened through FTDI's D2xx driver
	/// library, its serial line set as an ELM327-type adapter expects (8 data bits, no parity, one
	/// stop bit, no flow control).
	/// </summary>
	internal abstract class FtdiAdapter : AdapterConnection
	{
		/// <summary>The ELM327's default rate.</summary>
		private const int BaudRate = 38400;

		/// <summary>Milliseconds between looks at an empty receive queue.</summary>
		private const int PollInterval = 10;

		/// <summary>Milliseconds a read may wait for the bytes the chip has queued.</summary>
		private const int ReadWait = 1000;

		private const int BufferSize = 1024;

		private FT_Device device;
		private string name = string.Empty;
		private string address = string.Empty;

		protected FtdiAdapter(StatusNotifier notifier) : base(notifier)
		{
		}

		/// <summary>The USB settings that made this transport.</summary>
		internal ConnectionSettings UsbSettings { get; init; }

		/// <summary>The application context the device is found and opened with.</summary>
		internal Context Context { get; init; }

		public override ConnectionSettings Settings
		{
			get { return UsbSettings; }
		}

		public override string DeviceName
		{
			get { return name; }
		}

		public override string DeviceAddress
		{
			get { return address; }
		}

		/// <summary>
		/// Opens the first FTDI device attached; none attached ends in the USB not-found error, a
		/// device that cannot be opened in the error opening communications.
		/// </summary>
		public override void Connect()
		{
			D2xxManager manager = D2xxManager.GetInstance(Context);
			if (manager.CreateDeviceInfoList(Context) < 1)
			{
				throw new ErrorCodedDeviceException(Strings.ConnectionFailureText, string.Empty, ConnectionError.UsbAdapterNotFoundAndroid);
			}
			FT_Device opened = manager.OpenByIndex(Context, 0);
			if (opened == null)
			{
				throw new ErrorCodedDeviceException(Strings.ConnectionFailureText, string.Empty, ConnectionError.ErrorOccurredOpeningCommunications);
			}
			name = opened.DeviceInfo.Description;
			address = opened.DeviceInfo.SerialNumber;
			opened.SetBaudRate(BaudRate);
			opened.SetDataCharacteristics(D2xxManager.FtDataBits8, D2xxManager.FtStopBits1, D2xxManager.FtParityNone);
			opened.SetFlowControl(D2xxManager.FtFlowNone, 0, 0);
			device = opened;
			StartReading(ReadQueued, BufferSize, null);
			OnConnected();
		}

		/// <summary>
		/// Waits until the chip has bytes queued and reads them; 0 once the device is closed or
		/// gone, which ends the reader.
		/// </summary>
		private int ReadQueued(byte[] buffer)
		{
			FT_Device open;
			while ((open = device) != null && open.IsOpen)
			{
				int queued = open.QueueStatus;
				if (queued > 0)
				{
					return open.Read(buffer, Math.Min(queued, buffer.Length), ReadWait);
				}
				Thread.Sleep(PollInterval);
			}
			return 0;
		}

		public override bool IsReady()
		{
			return device != null && device.IsOpen;
		}

		public override void Send(byte[] data)
		{
			FT_Device open = device;
			if (open == null)
			{
				throw new NotConnectedException();
			}
			if (open.Write(data, data.Length) != data.Length)
			{
				throw new ConnectionErrorException(ConnectionErrorException.ConnectionErrorKind.Disconnected);
			}
		}

		public override void Dispose()
		{
			FT_Device open = device;
			device = null;
			open?.Close();
		}
	}
}
