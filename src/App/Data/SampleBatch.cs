/*
 * Wraps a sequence of sensor readings with a count supplied by the caller; the count is stored as
 * given, not computed from the readings.
 */
using System.Collections.Generic;
using Core;

namespace App.Data
{
	public partial class SampleBatch
	{
		int position;

		public SampleBatch(IEnumerable<SensorReading> readings, int count)
		{
			Readings = readings;
			Count    = count;
		}
	}
}
