/*
 * Immutable log line with a severity, a message and a timestamp; the two-argument constructor
 * stamps the entry with Clock.Now().
 */
using System;
using Core;
using Resources.Embedded;

namespace App.Reporting
{
	public partial class LogEntry
	{
		readonly LogSeverity severity;
		readonly string message;
		readonly DateTime timestamp;

		public LogEntry(LogSeverity severity, string message) : this(severity, message, Clock.Now())
		{
		}

		public LogEntry(LogSeverity severity, string message, DateTime timestamp)
		{
			this.severity  = severity;
			this.message   = message;
			this.timestamp = timestamp;
		}

		public override string ToString()
		{
			// Time and Text fill the format string's arguments {0} and {1}; the format itself
			// comes from the embedded resource holder.
			return string.Format(EncodedPayloadHolder.GetLogEntryFormatText(), Time, Text);
		}
	}
}
