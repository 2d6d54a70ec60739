namespace Core
{
	/// <summary>
	/// An on-board monitor (OBD-II service 06) by its two-byte id.
	/// </summary>
	public partial class ChannelDefinition
	{
		private readonly ushort id;

		internal ChannelDefinition(ushort id)
		{
			this.id = id;
		}

		public byte PIDLow
		{
			get { return (byte)(id & 0xFF); }
		}

		public byte PIDHigh
		{
			get { return (byte)(id >> 8); }
		}
	}
}
