using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Base
{
	public partial class ScanTask : IComparable<ScanTask>
	{
		private readonly ModuleScanner _scanner;
		private readonly ColumnDefinition _column;
		private int _attempts;
		private readonly string _name;
		private readonly List<ScanModule> _modules;
		private readonly ScanSession _session;

		internal ScanTask(ColumnDefinition column, List<ScanModule> modules, ScanSession session, ModuleScanner scanner, string name)
		{
			_column = column;
			// Modules are kept sorted by SortKey, and in a new list, so the caller's list is left
			// in its original order.
			_modules = modules.OrderBy( SortKey ).ToList();
			_session = session;
			_scanner = scanner;
			_name = name;
		}

		/// <summary>
		/// A task that has any priority module sorts first. When both tasks have one, or neither
		/// does, they compare as equal.
		/// </summary>
		public int CompareTo(ScanTask other)
		{
			if ( Modules.Any( IsPriority ) && !other.Modules.Any( IsPriority ) )
			{
				return -1;
			}
			if ( other.Modules.Any( IsPriority ) && !Modules.Any( IsPriority ) )
			{
				return 1;
			}
			return 0;
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
