using System;
using System.Collections.Generic;

namespace App.Sampling
{
	/// <summary>
	/// Records the values read from the vehicle, one pass at a time: each pass is reported through
	/// <see cref="ValuesRecorded"/>. It keeps the sources of derived values handed to it.
	/// </summary>
	public class Recorder
	{
		readonly List<DataSourceBase> sources = new List<DataSourceBase>();

		/// <summary>A pass of values was recorded.</summary>
		public event EventHandler<StatusEventArgs> ValuesRecorded;

		/// <summary>Adds a source of derived values (a fuel-rate tracker hands itself over).</summary>
		public void AddSource(DataSourceBase source)
		{
			lock (sources)
				sources.Add(source);
		}

		/// <summary>Records one pass of values, by service 01 PID, in metric units.</summary>
		public void Record(IReadOnlyDictionary<int, double> values, DateTime time)
		{
			ValuesRecorded?.Invoke(this, new StatusEventArgs(values, time));
		}
	}

	/// <summary>One pass of recorded values, by PID, and when it was taken.</summary>
	public class StatusEventArgs : EventArgs
	{
		public StatusEventArgs(IReadOnlyDictionary<int, double> values, DateTime time)
		{
			Values = values;
			Time = time;
		}

		public IReadOnlyDictionary<int, double> Values { get; }

		public DateTime Time { get; }
	}
}
