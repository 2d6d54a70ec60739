/*
 * Two model entities registered by kind. A probe result holds timing, counts, statistics, bounds
 * and its own list of samples. A single probe sample holds a value, a raw value and a unit.
 */
using System;
using System.Collections.Generic;
using App.Sampling;
using Runtime;

namespace App.Metrics
{
	[Model(ModelRegistry.ModelKind.ProbeResult)]
	public class ProbeResult : EntityBase
	{
		string name;
		DateTime startTime;
		DateTime endTime;
		double elapsedSeconds;
		int sampleCount;
		double minimum;
		double maximum;
		double average;
		int passCount;
		int failCount;
		int skipCount;
		double score;
		int rank;
		double target;
		double lowerBound;
		double upperBound;
		double deviation;
		double rate;
		string unit;
		string notes;
		bool isValid;
		List<ProbeSample> samples;
		/// <summary>
		/// Starts at SharedDefaults.NotAvailable, unlike the other numeric fields, which start at
		/// zero.
		/// </summary>
		double limit = SharedDefaults.NotAvailable;
		int id = -1;
	}

	[Model(ModelRegistry.ModelKind.ProbeSample)]
	public class ProbeSample : EntityBase
	{
		string name;
		DateTime timestamp;
		double value;
		double rawValue;
		SampleUnit unit;
		/// <summary>
		/// Both entities start their id at -1 instead of the default zero.
		/// </summary>
		int id = -1;
	}
}
