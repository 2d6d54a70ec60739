/*
 * Abstract base for scanners that turn a column definition into scan modules and commands, and
 * read trouble-code statuses back from those modules. Subclasses supply every step through the
 * abstract members. This class only holds the dependencies they share: the work queue, record
 * store, status notifier, mode list and name, all fixed by the constructor. Probe access and other
 * state each have their own lock object.
 */
using System;
using System.Collections.Generic;
using Core;
using Packets;
using Reporting;
using Services;

namespace Common.Base
{
	internal abstract class ModuleScanner
	{
		private readonly WorkQueue _workQueue;
		/// <summary>
		/// Volatile, so each read sees the latest write from any thread; it does not make
		/// read-modify-write steps such as ++ atomic.
		/// </summary>
		private volatile int _pending;
		protected readonly IRecordStore factory;
		protected readonly StatusNotifier eventSource;
		private readonly int[] _modes;
		private readonly string _name;
		private IDeviceProbe _probe;
		private Action<CompletionWaiter> _onWaiting;
		private readonly object _probeLock = new object();
		private readonly object _stateLock = new object();

		internal abstract string[] SupportedNames { get; }

		internal abstract ParameterValue ModuleType { get; }

		internal abstract List<ScanCommand> CreateCommands(ColumnDefinition column, IList<ScanModule> modules);

		internal abstract List<ScanModule> GetModules(ColumnDefinition column);

		internal abstract bool IsSupported(ColumnDefinition column);

		internal abstract CommandMessage BuildRequest(ScanModule module);

		internal abstract bool CanScan(ScanModule module);

		internal abstract IList<TroubleCodeStatus> ReadValues(ScanScope scope, ScanModule module, RetryPolicy policy);

		protected abstract CommandMessage BuildCommand(ScanModule module);

		protected abstract SensorDefinition CreateDefinition(CommandKind kind);

		/// <summary>
		/// Stores each argument as given, with no null checks; the modes array is not copied, so
		/// later changes to the caller's array show through here.
		/// </summary>
		internal ModuleScanner(int[] modes, string name, WorkQueue workQueue, IRecordStore factory, StatusNotifier eventSource)
		{
			_modes = modes;
			_name = name;
			_workQueue = workQueue;
			this.factory = factory;
			this.eventSource = eventSource;
		}

		protected class ByteCache
		{
			private readonly Dictionary<int, byte> _values = new Dictionary<int, byte>();
		}

		internal delegate Core.ScanRequest ModuleHandler(ScanModule module, byte obdMode);
	}
}
