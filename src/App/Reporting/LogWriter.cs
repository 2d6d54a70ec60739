/*
 * Buffers log entries in a list guarded by its own lock and writes them through a format object,
 * with a writer thread, a flush signal and a flushed event. The constructor requires a storage
 * provider, creates the directory when one is given, and records the title, version and device
 * name. LogFormat defines the contract each output format must follow. Both the text and binary
 * formats close their output on Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using App.Sampling;
using Exports;
using Platform;
using Resources.Embedded;

namespace App.Reporting
{
	public partial class LogWriter
	{
		static readonly int maxBufferedEntries;
		static readonly string defaultFileName;
		List<LogEntry> entries;
		readonly object entriesLock;
		object flushSignal;
		Thread writerThread;
		bool isRunning;
		LogFormat format;
		readonly string directory;
		readonly string title;
		readonly string version;
		readonly string deviceName;
		EventHandler flushed;

		public LogWriter(IStorageProvider storage, string directory, string title, string version, string deviceName)
		{
			entries     = new List<LogEntry>();
			entriesLock = new object();
			// The list and lock are created before this check, but a null storage still throws
			// before any other field is set.
			if (storage == null)
			{
				throw new ArgumentNullException(EncodedPayloadHolder.GetLogWriterArgumentText());
			}

			this.storage    = storage;
			this.title      = title;
			this.version    = version;
			this.deviceName = deviceName;
			// A null or empty directory leaves the directory field null and creates nothing on
			// disk.
			if (!string.IsNullOrEmpty(directory))
			{
				this.directory = directory;
				PathHelper.EnsureDirectory(this.directory);
			}
		}

		static LogWriter()
		{
			maxBufferedEntries = 50;
			defaultFileName    = EncodedPayloadHolder.GetLogWriterText();
		}

		/// <summary>
		/// Base for the output formats; each subclass supplies an extension that replaces the one
		/// on the path it is given.
		/// </summary>
		private abstract class LogFormat : IDisposable
		{
			readonly string filePath;

			protected abstract string DefaultExtension { get; }

			internal abstract bool SupportsRotation { get; }

			internal abstract void Open();

			internal abstract void Close();

			internal abstract void Write(string first, string second, string third, string fourth);

			internal abstract void Write(Dictionary<string, string> values);

			internal abstract void WriteEntries(IEnumerable<ExportEntry> exportEntries);

			internal abstract void WriteLogEntries(List<LogEntry> logEntries);

			internal abstract void WritePoints(IEnumerable<ExportPoint> points);

			internal abstract void WriteSummaries(IEnumerable<ExportSummary> summaries);

			public abstract void Dispose();

			internal LogFormat(string path)
			{
				// This calls the abstract DefaultExtension from the base constructor, so the
				// subclass override runs before the subclass constructor body. The override must
				// not rely on instance fields that the subclass sets there.
				filePath = Path.ChangeExtension(path, DefaultExtension);
			}
		}

		private partial class TextLogFormat : LogFormat
		{
			StreamWriter writer;
			internal static readonly string TextExtension;
			bool headerWritten;

			internal TextLogFormat(string path) : base(path)
			{
			}

			public override void Dispose()
			{
				Close();
			}

			/// <summary>
			/// Runs before the first TextLogFormat is created, so TextExtension is already set when
			/// any instance constructor, including the base one, runs.
			/// </summary>
			static TextLogFormat()
			{
				TextExtension = EncodedPayloadHolder.GetTextExtensionText();
			}
		}

		private partial class BinaryLogFormat : LogFormat
		{
			LogRecordSet records;
			static readonly int formatVersion;
			internal static readonly string BinaryExtension;

			internal BinaryLogFormat(string path) : base(path)
			{
			}

			public override void Dispose()
			{
				Close();
			}

			/// <summary>
			/// Like the text format, the extension is set here before any instance constructor
			/// runs.
			/// </summary>
			static BinaryLogFormat()
			{
				formatVersion   = 1;
				BinaryExtension = EncodedPayloadHolder.GetBinaryExtensionText();
			}
		}
	}
}
