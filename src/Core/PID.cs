namespace Core
{
	/// <summary>
	/// A parameter the vehicle can be asked for, and the base of the parameter kinds. A parameter
	/// belongs to a parent, whose mode is the OBD-II service it is requested with.
	/// </summary>
	public partial class PID
	{
		/// <summary>
		/// The parent of the standard parameters: OBD-II service 01, current data.
		/// </summary>
		public static readonly PID Standard = new PID(null, 1);

		internal PID(PID parent, int mode)
		{
			Parent = parent;
			Mode = mode;
		}

		public PID Parent { get; }

		/// <summary>The OBD-II service this parameter is requested with.</summary>
		public int Mode { get; }
	}
}
