using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Core
{
	/// <summary>
	/// What a decoder read from one answer: each value with the parameter it belongs to, and the
	/// readings made of them. Enumerating gives the readings.
	/// </summary>
	public class SensorValue : IEnumerable<TimedReading>
	{
		private readonly List<KeyValuePair<SensorParameter, double>> values = new List<KeyValuePair<SensorParameter, double>>();

		internal SensorValue(DateTime timestamp)
		{
			Timestamp = timestamp;
		}

		/// <summary>The time the answer was received.</summary>
		public DateTime Timestamp { get; }

		/// <summary>
		/// The values in the order of their parameters' positions, each in its parameter's unit.
		/// A value the answer does not carry (a sensor the vehicle reports as not present) is left
		/// out.
		/// </summary>
		public IReadOnlyList<KeyValuePair<SensorParameter, double>> Values
		{
			get { return values; }
		}

		/// <summary>The readings made of the values; empty before they are made.</summary>
		public EventCollection Readings { get; private set; } = new EventCollection();

		/// <summary>
		/// Adds a value; NaN stands for a value the answer does not carry and is skipped.
		/// </summary>
		internal SensorValue Add(SensorParameter parameter, double value)
		{
			if (!double.IsNaN(value))
			{
				values.Add(new KeyValuePair<SensorParameter, double>(parameter, value));
			}
			return this;
		}

		/// <summary>
		/// Makes the readings of the values through the decoder, in the given unit system.
		/// </summary>
		internal SensorValue Read(PacketBase decoder, UnitSystem units)
		{
			Readings = new EventCollection(values.Select(pair => decoder.ParseReading(pair.Key, Timestamp, pair.Value, units)).ToArray());
			return this;
		}

		public IEnumerator<TimedReading> GetEnumerator()
		{
			return Readings.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
