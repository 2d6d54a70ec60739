using System;
using Core;

namespace Common.Base
{
	public partial class ScanSummary
	{
		public ushort Id { get { return _id; } set { _id = value; } }
		public byte Address { get { return _address; } set { _address = value; } }
		public string Name { get { return _name; } set { _name = value; } }
		public ProtocolType Protocol { get { return _protocol; } set { _protocol = value; } }
		public bool IsActive { get { return _isActive; } set { _isActive = value; } }
		public RecordFlags Flags { get { return _flags; } set { _flags = value; } }
		public int Count { get { return _count; } set { _count = value; } }
	}

	public partial class ScanEventArgs
	{
		/// <summary>
		/// Only the class itself can set the message.
		/// </summary>
		public string Message { get { return _message; } private set { _message = value; } }
	}

	public partial class ScanModule
	{
		public string Name { get { return _name; } set { _name = value; } }

		/// <summary>
		/// Title returns the same field as Name, so setting Name changes it too.
		/// </summary>
		public string Title { get { return _name; } }

		public string Description { get { return _description; } }

		/// <summary>The module's address, which the trouble-code view shows as its severity.</summary>
		public MacAddress Severity { get { return _address; } }
	}

	internal partial class ProtocolSettings
	{
		internal ConnectionPhase Phase { get { return _phase; } set { _phase = value; } }
	}
}
