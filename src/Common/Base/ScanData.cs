/*
 * Plain data holders for a scan, with no logic beyond constructors and text output. A ScanModule
 * carries a ModuleInfo, which holds ModuleOptions and ProtocolSettings. ScanState keeps a list of
 * modules with current and total counts, and ScanGroupSet holds ScanGroups of labeled items, each
 * with one selected item. ScanLimits holds two bitrate values.
 */
using System;
using System.Collections.Generic;
using App;
using Core;
using Packets;

namespace Common.Base
{
	public partial class ScanSummary
	{
		private ushort _id;
		private byte _address;
		private string _name;
		private ProtocolType _protocol;
		private bool _isActive;
		private RecordFlags _flags;
		private int _count;
		private string _description;

		public override string ToString()
		{
			// The table's format string refers to these seven values by index from zero in this
			// order, and the description is not part of the text.
			return string.Format( StringTable.ScanSummaryFormat(), Id, Address, Name, Protocol, Count, Flags, IsActive );
		}
	}

	public class ScanOptions
	{
		private ParameterValue _value;
		private string _name;
		private int _timeout;
		private int _retries;
	}

	public partial class ScanEventArgs : EventArgs
	{
		private string _message;

		public ScanEventArgs(string message)
		{
			Message = message;
		}
	}

	public class ScanState
	{
		private IList<ScanModule> _modules;
		private int _current;
		private int _total;
		private bool _isComplete;
	}

	public class ScanGroup
	{
		private readonly List<ILabeled> _items;
		private ILabeled _selected;

		internal ScanGroup(List<ILabeled> items)
		{
			// The caller's list is stored as is and not copied, so later changes to it show in the
			// group.
			_items = items;
		}
	}

	public class ScanGroupSet
	{
		private List<ScanGroup> _groups;
		private bool _isExpanded;
		private string[] _names;
	}

	public partial class ScanModule : ITroubleCodeInfo
	{
		private string _name;
		private string _shortName;
		private MacAddress _address;
		private string _description;
		private ModuleInfo _info;
		private bool _isSelected;
		private readonly bool _isVirtual;
		private readonly bool _isHidden;

		public override string ToString()
		{
			return Name;
		}
	}

	public class ModuleInfo
	{
		private ProtocolType _protocol;
		private ProtocolType? _alternateProtocol;
		private int _baudRate;
		private bool _isExtended;
		private ModuleOptions _options;
		private ProtocolSettings _settings;
		private byte _header;
		private int _timeout;
	}

	public class ModuleOptions
	{
		private bool _enabled;
		private byte _mode;
		private int _delay;
		private RecordFlags _flags;
		private int _limit;
	}

	internal partial class ProtocolSettings
	{
		private ConnectionPhase _phase;
		private byte _header;
		private bool _isOpen;
		private int _timeout;
		private int _retries;
		private CommandMessage _openCommand;
		private CommandMessage _closeCommand;

		internal ProtocolSettings()
		{
			// Only the phase is set here, and the other fields keep their defaults of zero, false
			// and null.
			Phase = ConnectionPhase.None;
		}
	}

	internal static class ScanLimits
	{
		/// <summary>
		/// These are static readonly and not const, so callers read the values at run time rather
		/// than building them into their own code.
		/// </summary>
		internal static readonly int LowBitrate = 125000;
		internal static readonly int HighBitrate = 500000;
	}
}
