/*
 * Fixed-layout command messages. Each class builds its packet in the constructor from its own
 * leading command byte followed by any arguments, and ToString prints the packet in hex. Messages
 * derived from FlaggedCommandMessage are also marked flagged and carry a sequence starting at 1,
 * and Start and Extended messages record an isStn2 flag.
 */
using System;

using Core;

namespace Packets
{
	abstract class MessageBase
	{
		protected MessageBase() { }
	}

	class StartMessage : FlaggedCommandMessage
	{
		private readonly bool isStn2;
		/// <summary>
		/// isStn2 is set only when the definition has a parent whose Mode is above 4, such as 5; a
		/// null parent or Mode 4 leaves it false.
		/// </summary>
		internal StartMessage(ParameterDefinition pid) : this( (byte)pid.SensorNumber )
		{
			if (pid.Parent != null && pid.Parent.Mode > 4)
				isStn2 = true;
		}

		/// <summary>
		/// The sensor number fills one byte; in the default unchecked context the cast above keeps
		/// only the low 8 bits, so 300 becomes 44.
		/// </summary>
		internal StartMessage(byte SensorNumber) : base( new byte[] { 0x01, SensorNumber } ) { }
	}

	class ParameterMessage : CommandMessage
	{
		internal ParameterMessage(ParameterDefinition pid, int numData) : this((byte)pid.SensorNumber, numData) { }
		/// <summary>
		/// numData is cast to one byte the same way, so 256 is sent as 0.
		/// </summary>
		internal ParameterMessage(byte sensorNumber, int numData) : base( new byte[] { 0x02, sensorNumber, (byte)numData } ) { }
	}

	class StopMessage : CommandMessage
	{
		internal StopMessage() : base( new byte[] { 0x03 } ) { }
	}

	class ResetMessage : CommandMessage
	{
		internal ResetMessage() : base( new byte[] { 0x04 } ) { }
	}

	class PairMessage : CommandMessage
	{
		internal PairMessage( byte pidLow, byte pidHigh ) : base( new byte[] { 0x05, pidLow, pidHigh } ) { }
	}

	class SingleValueMessage : CommandMessage
	{
		internal SingleValueMessage( byte sensorNumber ) : base( new byte[] { 0x06, sensorNumber } ) { }
	}

	class PingMessage : CommandMessage
	{
		internal PingMessage() : base(new byte[] { 0x07 }) { }
	}

	partial class ConfigMessage : CommandMessage
	{
		internal ConfigMessage(ServiceProcedure serv, bool on) : this((byte)serv, on) { }
		/// <summary>
		/// The bytes come from BuildEnabledBytes rather than a fixed array.
		/// </summary>
		internal ConfigMessage(byte service, bool on) : base( BuildEnabledBytes( service, on ) ) { }
	}

	class AckMessage : CommandMessage
	{
		internal AckMessage(byte serv) : base( new byte[] { 0x09, serv } ) { }
	}

	class CancelMessage : CommandMessage
	{
		internal CancelMessage() : base( new byte[] { 0x0A } ) { }
	}

	class ExtendedMessage : FlaggedCommandMessage
	{
		private readonly bool isStn2;
		/// <summary>
		/// Unlike the other two overloads, which always set isStn2, this one sets it only when the
		/// parent's Mode is above 4.
		/// </summary>
		internal ExtendedMessage(ParameterDefinition pid) : base( new byte[] { 0x22, pid.PidLow, pid.PidHigh } )
		{
			if ( pid.Parent != null && pid.Parent.Mode > 4 )
				isStn2 = true;
		}
		internal ExtendedMessage(ChannelDefinition pid) : base( new byte[] { 0x22, pid.PIDLow, pid.PIDHigh } ) { isStn2 = true; }
		internal ExtendedMessage(byte pidLow, byte pidHigh) : base( new byte[] { 0x22, pidLow, pidHigh } ) { isStn2 = true; }
	}

	class RawMessage : CommandMessage
	{
		private readonly CommandKind commandClass;

		internal RawMessage(CommandSet cmds, byte[] s) : this( cmds.Kind, s) { }

		internal RawMessage(CommandKind commandClass, byte[] cmds) : base( cmds )
		{
			this.commandClass = commandClass;
		}
	}

	partial class CommandMessage : MessageBase
	{
		private byte[] packet;

		internal CommandMessage(params byte[] cmds)
		{
			Packet = cmds;
		}
		// override object.ToString
		public override string ToString()
		{
			return CacheState.ToHexString( Packet );
		}
	}

	partial class FlaggedCommandMessage : CommandMessage
	{
		private bool isFlagged;
		private byte sequence = 1;

		/// <summary>
		/// The base first receives an empty array; Packet is then set to the real bytes, and the
		/// message is marked flagged.
		/// </summary>
		internal FlaggedCommandMessage(params byte[] cmds) : base( Array.Empty<byte>() )
		{
			Packet = cmds;
			IsFlagged = true;
		}
	}
}
