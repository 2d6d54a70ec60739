using System;
using Android.App;
using Android.Bluetooth;
using Android.Content;
using WelmeBex.Resources.General;

namespace Core
{
	/// <summary>
	/// One display unit of a measure: its symbol, the callbacks that produce its name and tooltip,
	/// and the conversion from the group's base unit.
	/// </summary>
	public class ChannelSettings
	{
		string _deviceAddress;
		Func<string> _reportString;
		Func<string> _detailString;
		Func<double, double> _voltageAdjuster;

		public ChannelSettings()
		{ }

		public string DisplayUnit { get { return _deviceAddress; } set { _deviceAddress = value; } }

		public Func<string> FnGetName { get { return _reportString; } set { _reportString = value; } }

		public Func<string> FnGetTooltip { get { return _detailString; } set { _detailString = value; } }

		public Func<double, double> FnConvert { get { return _voltageAdjuster; } set { _voltageAdjuster = value; } }

		/// <summary>
		/// The key of this entry within its group: its display unit.
		/// </summary>
		public string Key { get { return DisplayUnit; } }

		/// <summary>
		/// The text that describes this entry in a unit system: its display unit.
		/// </summary>
		public string ModalityDescription { get { return DisplayUnit; } }
	}
}
