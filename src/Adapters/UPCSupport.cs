/*
 * An empty abstract record base, and a record holding a source and the time a search started.
 */
using System;

namespace Adapters
{
	public abstract class RecordBase { }

	internal partial class TimedRecord : RecordBase
	{
		private Core.RecordSource source;
		private DateTime searchStart;

		internal TimedRecord( Core.RecordSource source, DateTime searchStart ) : base()
		{
			Source = source;
			SearchStart = searchStart;
		}
	}
}
