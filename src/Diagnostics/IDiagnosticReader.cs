/*
 * Declares a reader with enable, category and priority properties that parses byte frames, creates
 * snapshots and formats doubles as strings.
 */
using System;

#nullable enable

namespace Diagnostics {
	internal interface IDiagnosticReader {
		System.Boolean IsEnabled { get; }
		Monitoring.ErrorCode Category { get; }
		System.Int32 Priority { get; }

		ParsedFrame ParseFrame(System.Byte[] data);
		bf.DiagnosticSnapshot CreateSnapshot();
		System.String FormatValue(System.Double value);
	}
}
