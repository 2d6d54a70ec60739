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
namespace Core
{
	/// <summary>
	/// The on-board monitors (service 06) by their monitor ids.
	/// </summary>
	internal sealed class Monitors
	{
		internal static readonly Monitors StaticInstance = new Monitors();

		/// <summary>
		/// The monitor of the given id, or null for an id no monitor has.
		/// </summary>
		internal ChannelDefinition GetIndex(int id)
		{
			return System.Enum.IsDefined(typeof(MonitorId), id) ? new ChannelDefinition((ushort)id) : null;
		}
	}
}
