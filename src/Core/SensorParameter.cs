namespace Core
{
	/// <summary>
	/// A value that can be read and shown: its key, its number, its unit and display range.
	/// </summary>
	public class SensorParameter : PID
	{
		private readonly string name;
		private readonly int id;
		private readonly bool flag;
		private readonly SignalLevel priority;
		private readonly MeasureUnit unit;
		private readonly PercentScale range;
		private readonly ParameterInfo info;

		internal SensorParameter(string name, int id, bool flag, SignalLevel priority, MeasureUnit unit, PercentScale range, ParameterInfo info)
			: base(Standard, Standard.Mode)
		{
			this.name = name;
			this.id = id;
			this.flag = flag;
			this.priority = priority;
			this.unit = unit;
			this.range = range;
			this.info = info;
		}

		public string Name
		{
			get { return name; }
		}

		public int Id
		{
			get { return id; }
		}

		public MeasureUnit Unit
		{
			get { return unit; }
		}

		/// <summary>The description; null for a parameter that has none.</summary>
		public ParameterInfo Info
		{
			get { return info; }
		}

		/// <summary>The display range; null for a parameter that has none.</summary>
		public PercentScale Range
		{
			get { return range; }
		}

		/// <summary>
		/// A parameter is named by its key.
		/// </summary>
		public override string ToString()
		{
			return name;
		}
	}

	/// <summary>
	/// A parameter whose value a decoder produces. The parameter table of standard parameters is
	/// held here once for the process.
	/// </summary>
	public class ModelComponent : SensorParameter
	{
		/// <summary>
		/// The table of standard parameters.
		/// </summary>
		public static readonly ParameterTable ModelPresets = new ParameterTable();

		private readonly PacketBase decoder;

		internal ModelComponent(string name, int id, bool flag, PacketBase decoder, SignalLevel priority, MeasureUnit unit, PercentScale range, ParameterInfo info)
			: base(name, id, flag, priority, unit, range, info)
		{
			this.decoder = decoder;
			if (decoder != null)
			{
				decoder.Owner = this;
			}
		}

		/// <summary>The decoder of the reply that carries this value; null when there is none.</summary>
		internal PacketBase Decoder
		{
			get { return decoder; }
		}
	}

	/// <summary>
	/// The description of a parameter.
	/// </summary>
	public class ParameterInfo
	{
		private readonly string text;

		public ParameterInfo(string text)
		{
			this.text = text;
		}

		public override string ToString()
		{
			return text;
		}
	}

	/// <summary>
	/// A closed range of values.
	/// </summary>
	public class Interval
	{
		public Interval(double min, double max)
		{
			Min = min;
			Max = max;
		}

		public double Min { get; }

		public double Max { get; }
	}

	/// <summary>
	/// The display range of a parameter and the unit it is given in.
	/// </summary>
	public class PercentScale
	{
		/// <summary>0 to 100 percent.</summary>
		public static readonly PercentScale DefaultPercentScale = new PercentScale(new Interval(0d, 100d), MeasureUnit.Percentage);

		public PercentScale(Interval range, MeasureUnit unit)
		{
			Range = range;
			Unit = unit;
		}

		public PercentScale(Interval range) : this(range, MeasureUnit.None)
		{
		}

		public Interval Range { get; }

		public MeasureUnit Unit { get; }
	}
}
