/*
 * Adapter connection over a TcpClient to an IpEndpoint that counts bytes written and read;
 * WaitTime and BufferSize are shared by every instance.
 */
using System.Net.Sockets;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using WelmeBex.Resources.General;
using Reporting;
using ConnectionTypes;

namespace Core
{
	internal partial class TcpConnection : AdapterConnection
	{
		TcpClient tcpClient;
		IpEndpoint endpoint;
		int bytesWritten;
		int bytesRead;

		static readonly int WaitTime = 4000;
		static readonly int BufferSize = 4000;

		public TcpConnection(StatusNotifier notifier) : base(notifier) { }
		/// <summary>
		/// After closing, the client reference is dropped so this instance no longer holds it.
		/// </summary>
		public override void Dispose()
		{
			closeConnection(tcpClient);
			tcpClient = null;
		}
	}
}
