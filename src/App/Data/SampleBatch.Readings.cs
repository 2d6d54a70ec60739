using System.Collections.Generic;

namespace App.Data
{
	public partial class SampleBatch
	{
		public IEnumerable<SensorReading> Readings { get; }

		public int Count { get; }
	}

	/// <summary>
	/// One reading of a sensor, as a batch carries it.
	/// </summary>
	public class SensorReading
	{
	}
}
