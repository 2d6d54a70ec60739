/*
 * Factory state for scan sessions: a name, a device locator, a notifier, an optional
 * CompletionWaiter callback and per-value SessionEntry records that collect readings. The seven
 * captions are read from StringTable once and shared by every instance. CompletionWaiter wraps a
 * key, a text, a timeout and an unsignaled ManualResetEvent that it releases on Dispose.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using App;
using Core;
using Reporting;

namespace Common.Base
{
	public class SessionFactory
	{
		private static readonly string FirstCaption;
		private static readonly string SecondCaption;
		private static readonly string ThirdCaption;
		private static readonly string FourthCaption;
		private static readonly string FifthCaption;
		private static readonly string SixthCaption;
		private static readonly string SeventhCaption;

		private ModuleScanner[] _scanners;
		private readonly string _name;
		private readonly IDeviceLocator _locator;
		private Dictionary<ParameterValue, SessionEntry> _entries;
		private readonly Action<CompletionWaiter> _onWaiting;
		private readonly StatusNotifier _notifier;
		private readonly object _syncRoot;
		private ScanSession _session;
		private bool _isRunning;

		/// <summary>
		/// Name, locator and notifier are required, and a null one throws ArgumentNullException
		/// with a parameter name taken from StringTable; onWaiting may be null.
		/// </summary>
		public SessionFactory(string name, IDeviceLocator locator, Action<CompletionWaiter> onWaiting, StatusNotifier notifier)
		{
			_syncRoot = new object();
			_name = name ?? throw new ArgumentNullException( (string)StringTable.NameParameterName() );
			_locator = locator ?? throw new ArgumentNullException( (string)StringTable.LocatorParameterName() );
			_onWaiting = onWaiting;
			_notifier = notifier ?? throw new ArgumentNullException( (string)StringTable.NotifierParameterName() );
		}

		/// <summary>
		/// Runs once, before the first instance or static member is used, so the captions hold
		/// whatever StringTable returned at that moment and are not read again.
		/// </summary>
		static SessionFactory()
		{
			FirstCaption = (string)StringTable.FirstSessionCaption();
			SecondCaption = (string)StringTable.SecondSessionCaption();
			ThirdCaption = (string)StringTable.ThirdSessionCaption();
			FourthCaption = (string)StringTable.FourthSessionCaption();
			FifthCaption = (string)StringTable.FifthSessionCaption();
			SixthCaption = (string)StringTable.SixthSessionCaption();
			SeventhCaption = (string)StringTable.SeventhSessionCaption();
		}

		/// <summary>
		/// One entry per ParameterValue, with a back-reference to its factory and a list of
		/// readings that starts empty.
		/// </summary>
		private class SessionEntry
		{
			private readonly SessionFactory _factory;
			private readonly ParameterValue _value;
			private readonly List<SensorDefinition.Reading> _readings = new List<SensorDefinition.Reading>();

			internal SessionEntry(SessionFactory factory, ParameterValue value)
			{
				_factory = factory;
				_value = value;
			}
		}
	}

	public partial class CompletionWaiter : IDisposable
	{
		private readonly int _timeout;
		private string _key;
		private string _text;
		private bool _isComplete;
		private ManualResetEvent _signal = new ManualResetEvent( false );

		/// <summary>
		/// When the caller omits timeout, it is 20000.
		/// </summary>
		internal CompletionWaiter(string key, string text, int timeout = 20000)
		{
			Key = key;
			Text = text;
			_timeout = timeout;
		}

		/// <summary>
		/// The field is cleared before the event is disposed, so a second Dispose finds null and
		/// does nothing instead of disposing the event twice.
		/// </summary>
		public void Dispose()
		{
			ManualResetEvent signal = _signal;
			_signal = null;
			if ( signal != null )
			{
				signal.Dispose();
			}
		}
	}
}
