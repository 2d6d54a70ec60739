using System;
using App.Sampling;
using ConnectionTypes;

namespace App.Data
{
	public partial class ImportTask
	{
		readonly DeviceConnection connection;

		/// <summary>
		/// Stays null until something subscribes, so raising it needs a null check.
		/// </summary>
		public event EventHandler ValueChanged;
	}
}

namespace App.Reporting
{
	/// <summary>What an import reports to.</summary>
	public interface IReportHost
	{
	}
}
