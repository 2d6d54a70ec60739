namespace Core
{
	/// <summary>
	/// A standard parameter of the parameter table: its number and where its value stands.
	/// </summary>
	public partial class ParameterDefinition : PID
	{
		private readonly int pid;

		internal ParameterDefinition(int pid) : base(Standard, Standard.Mode)
		{
			this.pid = pid;
		}

		/// <summary>The parameter's number within its service.</summary>
		public int SensorNumber
		{
			get { return pid; }
		}

		public byte PidLow
		{
			get { return (byte)(pid & 0xFF); }
		}

		public byte PidHigh
		{
			get { return (byte)(pid >> 8); }
		}
	}
}
