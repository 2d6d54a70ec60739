namespace Core
{
	/// <summary>
	/// A standard parameter of the parameter table: its number, its position within the reply to
	/// that number, and the decoder that reads the reply.
	/// </summary>
	public partial class ParameterDefinition : ModelComponent
	{
		private readonly int position;
		private readonly bool last;

		internal ParameterDefinition(string key, int pid, int position, bool flag, PacketBase decoder, SignalLevel priority, MeasureUnit unit, PercentScale range, bool last)
			: base(key, pid, flag, decoder, priority, unit, range, null)
		{
			this.position = position;
			this.last = last;
		}

		/// <summary>
		/// A parameter that carries a description instead of the final flag.
		/// </summary>
		internal ParameterDefinition(string key, int pid, int position, bool flag, PacketBase decoder, SignalLevel priority, MeasureUnit unit, PercentScale range, ParameterInfo info)
			: base(key, pid, flag, decoder, priority, unit, range, info)
		{
			this.position = position;
		}

		/// <summary>The parameter's number within its service.</summary>
		public int SensorNumber
		{
			get { return Id; }
		}

		/// <summary>The place of this value among the values of one reply, from 0.</summary>
		public int Position
		{
			get { return position; }
		}

		public byte PidLow
		{
			get { return (byte)(Id & 0xFF); }
		}

		public byte PidHigh
		{
			get { return (byte)(Id >> 8); }
		}
	}

	/// <summary>
	/// A parameter of a numbered set (an oxygen sensor, a wide-range sensor), with the text that
	/// names the set.
	/// </summary>
	public class ExtendedParameterDefinition : ParameterDefinition
	{
		private readonly int number;
		private readonly string text;

		internal ExtendedParameterDefinition(string key, int pid, int position, bool flag, PacketBase decoder, SignalLevel priority, MeasureUnit unit, PercentScale range, int number, string text)
			: base(key, pid, position, flag, decoder, priority, unit, range, false)
		{
			this.number = number;
			this.text = text;
		}
	}

	/// <summary>
	/// A parameter that is read from the adapter itself rather than from the vehicle.
	/// </summary>
	public class PacketParameter : ParameterDefinition
	{
		internal PacketParameter(string key, int pid, int position, bool flag, PacketBase decoder, SignalLevel priority, MeasureUnit unit, PercentScale range, ParameterInfo info)
			: base(key, pid, position, flag, decoder, priority, unit, range, info)
		{
		}
	}
}
