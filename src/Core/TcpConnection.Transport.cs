using System;
using System.IO;
using System.Net.Sockets;
using ConnectionTypes;
using WelmeBex.Resources.General;
using Reporting;

namespace Core
{
	/// <summary>
	/// The Wi-Fi transport's connect, read and write half: a TCP stream to the adapter's address
	/// and port.
	/// </summary>
	internal partial class TcpConnection
	{
		internal TcpConnection(StatusNotifier notifier, IpEndpoint endpoint) : this(notifier)
		{
			this.endpoint = endpoint;
		}

		public override ConnectionSettings Settings
		{
			get { return endpoint; }
		}

		public override string DeviceName
		{
			get { return DeviceAddress; }
		}

		public override string DeviceAddress
		{
			get { return endpoint.GetAddress() + ":" + endpoint.GetPort(); }
		}

		/// <summary>
		/// Waits WaitTime milliseconds for the adapter to accept; a refusal or a timeout ends in
		/// an error-coded exception carrying the address.
		/// </summary>
		public override void Connect()
		{
			var client = new TcpClient { NoDelay = true };
			ConnectionError error = ConnectionError.WiFiUnableToEstablishAConnection;
			try
			{
				if (client.ConnectAsync(endpoint.GetAddress(), endpoint.GetPort()).Wait(WaitTime))
				{
					tcpClient = client;
					StartReading(client.GetStream(), BufferSize, n => bytesRead += n);
					OnConnected();
					return;
				}
				error = ConnectionError.WiFiTimeoutConnectingToDevice;
			}
			catch (AggregateException)
			{
			}
			client.Dispose();
			throw new ErrorCodedDeviceException(Strings.ConnectionFailureText, DeviceAddress, error);
		}

		public override bool IsReady()
		{
			return tcpClient != null && tcpClient.Connected;
		}

		public override void Send(byte[] data)
		{
			TcpClient client = tcpClient;
			if (client == null)
			{
				throw new NotConnectedException();
			}
			try
			{
				client.GetStream().Write(data, 0, data.Length);
				bytesWritten += data.Length;
			}
			catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException)
			{
				throw new ConnectionErrorException(ConnectionErrorException.ConnectionErrorKind.Disconnected);
			}
		}

		private void closeConnection(TcpClient client)
		{
			if (client != null)
			{
				client.Close();
			}
		}
	}
}
