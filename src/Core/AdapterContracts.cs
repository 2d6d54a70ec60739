using System;
using Reporting;

namespace Core
{
	/// <summary>
	/// The settings an <see cref="IAdapterConnection"/> connects with (gx.cs). Each kind of
	/// settings knows the transport that reaches its adapter.
	/// </summary>
	public abstract class ConnectionSettings
	{
		/// <summary>
		/// A new, unopened transport to the adapter these settings name.
		/// </summary>
		internal abstract AdapterConnection CreateConnection(StatusNotifier notifier);
	}

	/// <summary>
	/// The arguments of <see cref="IAdapterConnection.DataReceived"/>.
	/// </summary>
	public class StatusEventArgs2 : EventArgs
	{
		private readonly byte[] data;

		public StatusEventArgs2(byte[] data)
		{
			this.data = data;
		}

		/// <summary>The bytes that arrived.</summary>
		public byte[] Data
		{
			get { return data; }
		}
	}

	/// <summary>
	/// The manager a device probe is checked against (<see cref="Common.Base.IDeviceProbe.Supports"/>).
	/// </summary>
	public class WifiManager
	{
	}
}
