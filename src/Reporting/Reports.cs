/*
 * Report and event-argument types. TimedReport carries a text, a kind and a time, NamedReport adds
 * a name and a value, and each EventArgs class wraps one message, report or exception.
 */
using System;

namespace Reporting
{
	public class TimedReport
	{
		private readonly string _text;
		private readonly DateTime _time;
		private readonly MessageKind _kind;

		public TimedReport(string text, MessageKind kind, DateTime time) : this( kind, time )
		{
			_text = text;
		}

		internal TimedReport(MessageKind kind, DateTime time)
		{
			_time = time;
			_kind = kind;
		}
	}

	public class NamedReport : TimedReport
	{
		private readonly string _name;
		private readonly string _value;

		/// <summary>
		/// Uses the internal base constructor, which sets no text, so the _text field of a
		/// NamedReport stays null.
		/// </summary>
		internal NamedReport(string name, string value, MessageKind kind, DateTime time) : base( kind, time )
		{
			_name = name;
			_value = value;
		}
	}

	public partial class MessageEventArgs : EventArgs
	{
		private readonly string _message;

		public MessageEventArgs(string message)
		{
			_message = message;
		}
	}

	public class ReportEventArgs : EventArgs
	{
		private readonly TimedReport _report;

		internal ReportEventArgs(TimedReport report)
		{
			_report = report;
		}
	}

	public class ErrorEventArgs : EventArgs
	{
		private readonly Exception _exception;

		public Exception GetException() => _exception;

		public ErrorEventArgs(Exception exception)
		{
			_exception = exception;
		}
	}
}
