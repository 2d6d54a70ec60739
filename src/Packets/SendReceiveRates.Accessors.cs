namespace Packets
{
	partial class CommandMessage
	{
		/// <summary>The bytes of the request.</summary>
		internal byte[] Packet
		{
			get { return packet; }
			set { packet = value; }
		}
	}

	partial class FlaggedCommandMessage
	{
		internal bool IsFlagged
		{
			get { return isFlagged; }
			set { isFlagged = value; }
		}
	}

	partial class ConfigMessage
	{
		/// <summary>
		/// Packet layout: 0x08 (control of an on-board system), the procedure's id, then 0x01 to
		/// start it or 0x00 to stop it.
		/// </summary>
		private static byte[] BuildEnabledBytes(byte service, bool on)
		{
			return new byte[] { 0x08, service, (byte)(on ? 0x01 : 0x00) };
		}
	}
}
