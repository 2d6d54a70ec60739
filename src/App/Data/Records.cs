/*
 * Plain entity types stored through SQLite. The tagged types take their table names from
 * RecordCatalog keys Record00, Record04, Record07, Record10 and Record14. SyncState and
 * EmptyRecord carry no table attribute.
 */
using System;

namespace App.Data
{
	[EntityTable(RecordCatalog.RecordKey.Record00)]
	public class HistoryRecord
	{
		int id;
		HistoryKind kind;
		DateTime timestamp;
	}

	[EntityTable(RecordCatalog.RecordKey.Record04)]
	public class ConfigRecord
	{
		int id;
		string value;
		int version;
	}

	[EntityTable(RecordCatalog.RecordKey.Record07)]
	public class TrendRecord
	{
		int id;
		TrendKind kind;
		DateTime timestamp;
		string value;
	}

	[EntityTable(RecordCatalog.RecordKey.Record10)]
	public partial class MeasurementRecord
	{
		int id;
		int sessionId;
		string name;
		int sequence;
		DateTime timestamp;
		double value;
	}

	/// <summary>
	/// Without a table attribute, SQLite-net would map this type under a table named after the
	/// class.
	/// </summary>
	public class SyncState
	{
		int id;
		DateTime startTime;
		DateTime endTime;
		int total;
		int processed;
		int failed;
	}

	/// <summary>
	/// Has no members.
	/// </summary>
	public class EmptyRecord
	{
	}

	[EntityTable(RecordCatalog.RecordKey.Record14)]
	public class AccountRecord
	{
		int id;
		string name;
		string key;
	}
}
