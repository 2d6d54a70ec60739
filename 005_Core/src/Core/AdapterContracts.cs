using System;

namespace Core
{
	/// <summary>
	/// The settings an <see cref="IAdapterConnection"/> connects with (gx.cs).
	/// </summary>
	public abstract class ConnectionSettings
	{
	}

	/// <summary>
	/// The arguments of <see cref="IAdapterConnection.DataReceived"/>.
	/// </summary>
	public class StatusEventArgs2 : EventArgs
	{
	}

	/// <summary>
	/// The manager a device probe is checked against (<see cref="Common.Base.IDeviceProbe.Supports"/>).
	/// </summary>
	public class WifiManager
	{
	}
}
