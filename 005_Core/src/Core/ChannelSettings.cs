using System;
using Android.App;
using Android.Bluetooth;
using Android.Content;
using WelmeBex.Resources.General;

namespace Core
{
	/// <summary>
	/// Holds the per-channel device address and the callbacks that produce report text, detail text
	/// and adjusted voltage readings.
	/// </summary>
	public class ChannelSettings
	{
		string _deviceAddress;
		Func<string> _reportString;
		Func<string> _detailString;
		Func<double, double> _voltageAdjuster;

		public ChannelSettings()
		{ }
	}
}
