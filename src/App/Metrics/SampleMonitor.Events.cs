using System;
using ConnectionTypes;

namespace App.Metrics
{
	internal partial class SampleMonitor
	{
		readonly DeviceConnection connection;

		public event EventHandler ValueChanged
		{
			add { changed += value; }
			remove { changed -= value; }
		}
	}

	/// <summary>A distance from a value, in the value's own units.</summary>
	internal class Offset
	{
		readonly double amount;

		internal Offset(double amount)
		{
			this.amount = amount;
		}
	}
}
