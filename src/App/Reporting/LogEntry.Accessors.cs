using System;

namespace App.Reporting
{
	public partial class LogEntry
	{
		public DateTime Time => timestamp;

		public string Text => message;
	}

	/// <summary>
	/// How serious a log entry is.
	/// </summary>
	public enum LogSeverity
	{
	}
}
