/*
 * Ties one column definition to its ModuleScanner; the constructor is private, so only this class
 * creates sessions, and the command, module and task lists start null.
 */
using System.Collections.Generic;

namespace Common.Base
{
	public class ScanSession
	{
		private readonly ModuleScanner _scanner;
		private readonly ColumnDefinition _column;
		private List<ScanCommand> _commands;
		private IList<ScanModule> _modules;
		private IList<ScanTask> _tasks;
		private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

		private ScanSession(ColumnDefinition column, ModuleScanner scanner)
		{
			_column = column;
			_scanner = scanner;
		}
	}
}
