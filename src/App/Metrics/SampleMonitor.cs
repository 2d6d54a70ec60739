/*
 * Monitors samples from a device connection over a rolling window of one second. The constructor
 * builds three offsets: an upper offset of 7, a lower offset of -7 and a limit offset of 70. The
 * monitor also keeps a recorder, a fuel rate tracker, a time provider, optional start and stop
 * times and the current probe result. RollingWindow queues timestamped values and holds one entry
 * aside in a separate field.
 */
using System;
using System.Collections.Generic;
using App.Calculations;
using App.Sampling;
using Core;
using Physics;
using ConnectionTypes;
using TimeProvider = App.Calculations.TimeProvider;

namespace App.Metrics
{
	internal partial class SampleMonitor : DataSourceBase
	{
		readonly Recorder recorder;
		readonly FuelRateTracker fuelRateTracker;
		readonly TimeProvider timeProvider;
		DateTime lastSampleTime;
		readonly RollingWindow window;
		readonly Offset upperOffset;
		readonly Offset lowerOffset;
		readonly Offset limitOffset;
		DateTime? startTime;
		DateTime? stopTime;
		ProbeResult currentResult;
		EventHandler changed;

		SampleMonitor(DeviceConnection connection, Recorder recorder, FuelRateTracker fuelRateTracker, TimeProvider timeProvider)
		{
			// TimeSpan(0, 0, windowSeconds) gives one second; the static fields below are
			// initialized before this instance constructor runs.
			window               = new RollingWindow(new TimeSpan(0, 0, windowSeconds));
			upperOffset          = new Offset(offsetStep);
			lowerOffset          = new Offset(-offsetStep);
			limitOffset          = new Offset(limit);
			this.connection      = connection;
			this.recorder        = recorder;
			this.fuelRateTracker = fuelRateTracker;
			this.timeProvider    = timeProvider;
		}

		static readonly int windowSeconds = 1;
		/// <summary>
		/// Static initializers run in textual order, so windowSeconds is already 1 here and this
		/// gives 7 × 1 = 7; placed above windowSeconds, it would read 0 and give 0.
		/// </summary>
		static readonly double offsetStep = 7d * windowSeconds;
		static readonly double limit = 70d;
		static readonly double minimumRate = 1d;
		static readonly double maximumRate = 5d;
		static readonly TimeSpan idleTimeout = new TimeSpan(0, 5, 0);
	}

	/// <summary>
	/// Keeps timestamped values in arrival order in a queue; its span is fixed at construction.
	/// </summary>
	internal class RollingWindow
	{
		Tuple<DateTime, double> delayedEntry;
		readonly TimeSpan span;
		readonly Queue<Tuple<DateTime, double>> entries = new Queue<Tuple<DateTime, double>>();

		internal RollingWindow(TimeSpan span)
		{
			this.span = span;
		}
	}
}
