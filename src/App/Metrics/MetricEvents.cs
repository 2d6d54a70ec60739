/*
 * Event arguments that carry one probe sample, plus two list types that group probe results. A
 * series is tagged with a metric key and a timestamp. A batch holds several series and is tagged
 * with a source, a key, and start and end times.
 */
using System;
using System.Collections.Generic;
using App.Sampling;
using Runtime;

namespace App.Metrics
{
	public class MetricChangedEventArgs : EventArgs
	{
		readonly ProbeSample sample;

		public MetricChangedEventArgs(ProbeSample sample)
		{
			this.sample = sample;
		}
	}

	public class MetricBatch : List<MetricSeries>
	{
		readonly ProbeSource source;
		readonly MetricKey key;
		readonly DateTime start;
		readonly DateTime end;

		public MetricBatch(ProbeSource source, MetricKey key, DateTime start, DateTime end)
		{
			this.source = source;
			this.key    = key;
			this.start  = start;
			this.end    = end;
		}
	}

	public class MetricSeries : List<ProbeResult>
	{
		readonly MetricKey key;
		readonly DateTime timestamp;

		public MetricSeries(MetricKey key, DateTime timestamp)
		{
			this.key       = key;
			this.timestamp = timestamp;
		}

		/// <summary>
		/// Copies the given results into the list at construction; a null sequence makes AddRange
		/// throw ArgumentNullException.
		/// </summary>
		public MetricSeries(MetricKey key, DateTime timestamp, IEnumerable<ProbeResult> results)
		{
			this.key       = key;
			this.timestamp = timestamp;
			AddRange(results);
		}
	}
}
